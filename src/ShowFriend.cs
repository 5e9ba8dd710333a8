using UnityEngine;

public class ShowFriend : MonoBehaviour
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
    /// Opens the friend screen; OnEnable then sets up the panel.
    /// </summary>
    void OnClick()
    {
        InterfaceMain.Instance.ShowFriend(true);
    }
}
