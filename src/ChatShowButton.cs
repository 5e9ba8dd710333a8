/*
 * Routes a chat button click by its ButtonType. ShowChat and Return open or close the window. The
 * three channel buttons change the channel and then ask InterfaceMain to refresh the chat, because
 * OnChangeChannel with a type does not redraw.
 */
using UnityEngine;

public class ChatShowButton : MonoBehaviour {

    public ButtonType chatButtonType;

    void OnClick()
    {
        switch (chatButtonType)
        {
            case ButtonType.ShowChat:
                InterfaceMain.Instance.ShowChat(true);
                break;
            case ButtonType.Return:
                InterfaceMain.Instance.ShowChat(false);
                break;
            case ButtonType.Horn:
                InterfaceMain.Instance.ChatControler.OnChangeChannel(ButtonType.Horn);
                InterfaceMain.Instance.RefreshChat();
                break;
            case ButtonType.Team:
                InterfaceMain.Instance.ChatControler.OnChangeChannel(ButtonType.Team);
                InterfaceMain.Instance.RefreshChat();
                break;
            case ButtonType.World:
                InterfaceMain.Instance.ChatControler.OnChangeChannel(ButtonType.World);
                InterfaceMain.Instance.RefreshChat();
                break;
        }
    }
}
