using UnityEngine;

public abstract class LoginControlerBase: MonoBehaviour{
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Show(bool show)
    {
        // Deactivating also stops Update calls here and on all children.
        gameObject.SetActive(show);
    }
}
