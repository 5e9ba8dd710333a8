using UnityEngine;

public class RequestRegistered : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        // Shows the register panel and hides the other login panels.
        LoginMain.Instance.ShowRegistered();
    }
}
