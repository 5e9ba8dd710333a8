using UnityEngine;

public class TowerTipsClose : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Invoked by name when the panel is clicked; renaming it stops closing.
    /// </summary>
    void OnClick()
    {
        gameObject.SetActive(false);

    }
}
