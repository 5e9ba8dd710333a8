using UnityEngine;

public class ChangeCharacterName : MonoBehaviour {
    public ChangeCharacterName()
    {

    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        // The parent object needs a CreateCharacterControler, or this click throws.
        transform.parent.GetComponent<CreateCharacterControler>().ChangeName();
    }
}
