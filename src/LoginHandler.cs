/*
 * Handles the server's login reply. Every listed failure result shows an error only while the
 * login level is active. Three of these failures and a forbidden account also delete the stored
 * user name and password so they are not reused. A repeated login on any other level clears the
 * credentials and returns to the login level. Any other result counts as success: it stores the
 * account id and asks the server whether a character exists, and IsCharacterHandler answers that
 * request.
 */
using UnityEngine;


/// <summary>
/// Derives from HandlerEvent and implements NetworkHandlerBase; C# allows only one base class, so
/// NetworkHandlerBase must be an interface here.
/// </summary>
public class LoginHandler : HandlerEvent, NetworkHandlerBase
{
    /// <summary>
    /// Static, so every LoginHandler instance returns the same prototype object from
    /// GetProtocolMessage.
    /// </summary>
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnLoginCmd();

    public void Execute(ProtocolMessageBase param)
    {
        // The cast throws InvalidCastException if the dispatcher passes a message of another type.
        stUserReturnLoginCmd message = (stUserReturnLoginCmd)param;

        // On other levels a failure result does nothing at all, and the saved credentials are
        // kept.
        if (message.result == stUserReturnLoginCmd.LoginResult.E_LOGIN_FAILURE)
        {
            if (LeveLManager.Instance.CurrentLevel == Level.Login)
            {
                main.Instance.MessageBox("您输入的账号或密码有误");
                main.Instance.LoadingCircle(false);
                PlayerPrefs.DeleteKey(PlayerPrefsKey.UserName.ToString());
                PlayerPrefs.DeleteKey(PlayerPrefsKey.PassWork.ToString());
            }

        }
        else if (message.result == stUserReturnLoginCmd.LoginResult.E_LOGIN_AGAIN)
        {
            if (LeveLManager.Instance.CurrentLevel == Level.Login)
            {
                main.Instance.MessageBox("该用户已在线!");
                main.Instance.LoadingCircle(false);
                return;
            }
            else
            {
                PlayerPrefs.DeleteKey(PlayerPrefsKey.UserName.ToString());
                PlayerPrefs.DeleteKey(PlayerPrefsKey.PassWork.ToString());
                // Outside the login level a duplicate login sends the player back to the login
                // level with the stored credentials cleared.
                main.Instance.LoadLeveL(Level.Login);
                return;
            }
        }
        else if (message.result == stUserReturnLoginCmd.LoginResult.E_LOGIN_FORBID)
        {
            if (LeveLManager.Instance.CurrentLevel == Level.Login)
            {
                main.Instance.MessageBox("用户被禁用!");
                main.Instance.LoadingCircle(false);
                PlayerPrefs.DeleteKey(PlayerPrefsKey.UserName.ToString());
                PlayerPrefs.DeleteKey(PlayerPrefsKey.PassWork.ToString());
                return;
            }
        }
        else if (message.result == stUserReturnLoginCmd.LoginResult.E_LOGIN_NOUSER)
        {
            if (LeveLManager.Instance.CurrentLevel == Level.Login)
            {
                main.Instance.MessageBox ("没有此账户或者密码错误!");
                main.Instance.LoadingCircle(false);
                PlayerPrefs.DeleteKey(PlayerPrefsKey.UserName.ToString());
                PlayerPrefs.DeleteKey(PlayerPrefsKey.PassWork.ToString());
                return;
            }
        }
        else if (message.result == stUserReturnLoginCmd.LoginResult.E_LOGIN_DBERROR)
        {
            if (LeveLManager.Instance.CurrentLevel == Level.Login)
            {
                main.Instance.MessageBox("服务器错误!");
                main.Instance.LoadingCircle(false);
                PlayerPrefs.DeleteKey(PlayerPrefsKey.UserName.ToString());
                PlayerPrefs.DeleteKey(PlayerPrefsKey.PassWork.ToString());
                return;
            }
        }
        else
        {
            // Any result not matched above, including success, falls through to here.
            main.Instance.AccId = message.id;
            var cmd = new stUserRequestIsCreateCharacterCmd();
            // The reply to this request is handled by IsCharacterHandler, which either opens
            // character creation or enters the lobby.
            NetworkManager.Instance.Send(cmd);
        }

    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
