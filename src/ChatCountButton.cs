/*
 * Shows the unread chat count at start and opens the chat on click.
 */
using UnityEngine;

public class ChatCountButton : MonoBehaviour
{
    public UILabel number;

    void Start()
    {
        SetNewChatNum();
    }

    private void OnClick()
    {
        InterfaceMain.Instance.ShowChat(true);
    }

    public void SetNewChatNum()
    {
        number.text = main.Instance.newChatNum.ToString();
    }
}
