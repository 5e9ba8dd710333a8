/// <summary>
/// Together these handlers decide what follows a successful login. IsCharacterHandler either opens
/// character creation or stores the player data, asks to enter the lobby and moves on. After a
/// successful creation, CreateCharacterHandler sends the same existence query again, so
/// IsCharacterHandler runs a second time and now finds the character.
/// </summary>
public class IsCharacterHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnIsCharacterCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnIsCharacterCmd message = (stUserReturnIsCharacterCmd)param;

        if (message.result == stUserReturnIsCharacterCmd.CharacterResult.NotExist)
        {
            LoginMain.Instance.ShowCreateCharacter();
        }
        else
        {
            // Player info and server id are saved before the lobby request, so later handlers can
            // read main.Instance.playInfo.
            main.Instance.playInfo = message.player;
            main.Instance.serverid = message.serverid;
            var girlHead = new stEnterLobbyCmd();
            NetworkManager.Instance.Send(girlHead);
            // On the login level the game panel opens in place; otherwise the interface level is
            // loaded directly.
            if (LeveLManager.Instance.CurrentLevel == Level.Login)
            {
                LoginMain.Instance.ShowGameAct();
                main.Instance.LoadingCircle(false);
            }
            else
            {
                main.Instance.LoadLeveL(Level.Interface);
            }
        }
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}


public class CreateCharacterHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnCreateCharacterCmd();
   
    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnCreateCharacterCmd message = (stUserReturnCreateCharacterCmd)param;

        if (message.result == stUserReturnCreateCharacterCmd.CreateCharacterResult.OK)
        {            
            // Sends the existence query again instead of entering the game here, so both paths go
            // through IsCharacterHandler.
            NetworkManager.Instance.Send(new stUserRequestIsCreateCharacterCmd());
        }
        else if (message.result == stUserReturnCreateCharacterCmd.CreateCharacterResult.REPEAT_ERR)
        {
            main.Instance.MessageBox("已存在相同角色名！");
            main.Instance.LoadingCircle(false);
        }
        else if (message.result == stUserReturnCreateCharacterCmd.CreateCharacterResult.MASKWORD_ERR)
        {
            main.Instance.MessageBox("角色名存在敏感词汇！");
            main.Instance.LoadingCircle(false);
        }
        else
        {
            // Unlisted failures are only logged; the loading circle is not hidden on this path.
            UnityEngine.Debug.Log("create character failed! cmd.result = " + message.result);
        }

    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
