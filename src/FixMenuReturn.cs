using UnityEngine;

public class FixMenuReturn : MonoBehaviour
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
    /// Closes the menu opened by the Menu entry of FixedMenuButton.
    /// </summary>
    void OnClick()
    {
        InterfaceMain.Instance.ShowMenu(false);
    }
}
