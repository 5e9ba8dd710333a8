using UnityEngine;

public class ShowInviteFriendBtn : MonoBehaviour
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
    /// A click does nothing.
    /// </summary>
    void OnClick()
    {
    }
}
