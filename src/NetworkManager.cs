/*
 * Owns one socket client and routes game protocol messages through a handler factory. The
 * constructor makes the newest instance the static singleton, and Init must run before messages
 * arrive so that OnReceived has a factory. Each Update passes incoming messages to OnReceived,
 * which looks up a handler and runs it. Every five seconds Update also sends an empty message as a
 * heartbeat and shows the lost-connection panel if the client is not connected. Login replaces the
 * client and connects based on main.Instance.servertype, and ConnectAgain chains logout, login
 * and, once connected, a new account login.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;

using System.Text;

public class NetworkManager : NetworkClientListener
{
    /// <summary>
    /// Seconds since the last heartbeat, set back to zero after each send in Update.
    /// </summary>
    public float m_heartbeatTime;
    /// <summary>
    /// The account login's password, kept in memory for this run's reconnect and never saved.
    /// </summary>
    public string PassWork;


    private NetworkClient m_Client;
	private HandlerFactoryBase m_HandlerFactory;
	public ProtocolFactoryBase m_ProtocolFactory = new ProtocolFactoryBase();

	/// <summary>
	/// The constructor sets this, so a second NetworkManager replaces the first as Instance.
	/// </summary>
	private static NetworkManager s_Instance;
    public NetworkManager()
	{
		s_Instance = this;
	}
	
	public void Init()
	{
        
		m_HandlerFactory = new HandlerFactory(m_ProtocolFactory);
	}
	
	
	public void Update()
	{
        if (this.NetworkClient == null)
        {
            return;
        }
        // Incoming messages are read only while RetrunRelease returns false.
        if (!m_Client.RetrunRelease())
        {
            foreach (ProtocolMessage cmd in m_Client.IncomingMessages())
            {
                OnReceived(cmd);
            }
        }

        
        m_heartbeatTime += Time.deltaTime;
        // At 60 frames per second, this fires after about 300 frames.
        if (m_heartbeatTime > 5f )
        {
            if (this.NetworkClient != null)
            {
                {
                    Send(new ProtocolMessage());
                    m_heartbeatTime = 0;
                    // Checked before isConnect so that an open panel is not shown again on every
                    // later heartbeat.
                    if (!main.Instance.LoseConnect.activeSelf)
                    {
                        if (!this.NetworkClient.isConnect())
                        {
                            main.Instance.LoadingCircle(false);
                            main.Instance.ShowLoseConnect(0);
                        }
                    }
                }
            }
            
        }
	}
    
    public void ConnectAgain()
    {
        
        {
            main.Instance.LoadingCircle(true);
            this.Logout();
            this.Login();
            Send(new ProtocolMessage());
            // The account login is replayed only when a saved user name exists, the in-memory
            // password is set and LoseConnectType is 0. Otherwise the player goes back to the
            // login level.
            if (this.NetworkClient.isConnect())
            {
                if (PlayerPrefs.HasKey(PlayerPrefsKey.UserName.ToString()) &&
                    this.PassWork != null
                    && main.Instance.LoseConnectType == 0)
                {
                    this.AccoutLogin(PlayerPrefs.GetString(PlayerPrefsKey.UserName.ToString()),
                        this.PassWork,false);
                }
                else
                {
                    main.Instance.LoadLeveL(Level.Login);
                }
                main.Instance.InitGameMain();
            }
            main.Instance.LoadingCircle(false);
        }
    }

    
    public void OnConnected()
    {
    }
	
	public void Logout()
	{
        if (this.NetworkClient != null)
        {
            this.NetworkClient.DisconnectNow();
            // Clearing the field makes the next Login build a new NetworkClient instead of reusing
            // the disconnected one.
            m_Client = null;
        }
	}

    public void Login()
    {    
        this.Logout();
        if (m_Client == null)
        {
            m_Client = new NetworkClient();
        }
        // The client gets this manager as its listener, so its callbacks reach OnConnected and
        // OnReceived.
        m_Client.Init(this, m_ProtocolFactory);
        switch (main.Instance.servertype)
        {
            case ServerType.Eight:
                m_Client.Connect("192.168.0.240", 12800);
                break;
            case ServerType.EightOut:
                // Picks the server whose name matches the saved server preference, and the last
                // match wins. If nothing matches, ChooseServer keeps whatever value it had before.
                foreach (ServerInfo server in ConfigManager.Instance.ServerInfoList)
                {
                    if (server.name == PlayerPrefs.GetString(PlayerPrefsKey.Server.ToString()))
                        main.Instance.ChooseServer = server;
                }
                m_Client.Connect(main.Instance.ChooseServer.serverip, main.Instance.ChooseServer.serverport);
                break;
        }
      
    }
    
    /// <summary>
    /// 账号登录
    /// </summary>
    public void AccoutLogin(string user, string password,bool isGuest)
    {        
        stUserRequestLoginCmd cmdAcc = new stUserRequestLoginCmd();
        cmdAcc.name = user;
        cmdAcc.password = password;
        cmdAcc.isGuest = isGuest;

        cmdAcc.platformID = main.Instance.GetplatformID();
        Send(cmdAcc);
    }

    public void GO(string user, string password) 
    {
        main.Instance.StartCoroutine(Start(user,password));
    }
    /// <summary>
    /// Registers an account, logs in, creates a character and enters the lobby. It then sends a
    /// battle request and an auto-battle request once a second, 3000 times. The half-second waits
    /// space out registration, login and character creation. The coroutine runs on main.Instance,
    /// so it stops if that object stops it.
    /// </summary>
    private IEnumerator Start(string user, string password)
    {
        //创建账号
        stUserRequestRegisterAccountCmd cmd = new stUserRequestRegisterAccountCmd();
        cmd.account = user;
        cmd.passwd = password;
        cmd.name = user;
        Send(cmd);
        yield return new WaitForSeconds(0.5f);
        stUserRequestLoginCmd cmd2 = new stUserRequestLoginCmd();
        cmd2.name = user;
        cmd2.password = password;
        cmd2.isGuest = false;
        Send(cmd2);
        yield return new WaitForSeconds(0.5f);

        var cmdTemp = new stUserRequestIsCreateCharacterCmd();
        Send(cmdTemp);

        stUserRequestCreateCharacterCmd Second = new stUserRequestCreateCharacterCmd();
        Second.name = user;
        Second.selectCardid = 60303000;
        Send(Second);

        Send(new stUserRequestIsCreateCharacterCmd());

        //进入游戏
        Send(new stEnterLobbyCmd());
        for (int i = 0; i < 3000; i++) 
        {
            yield return new WaitForSeconds(1.0f);
            stUserRequestBattleCmd cmd3 = new stUserRequestBattleCmd();
            cmd3.MapID = 1013;
            Send(cmd3);
            stUserRequestAutoBattleCmd castsCmd = new stUserRequestAutoBattleCmd();
            Send(castsCmd);
        }


    }
	public void OnReceived(ProtocolMessage cmd)
	{
        Debug.Log("----------" + cmd.GetId()+" the sub id is "+cmd.subId);
		NetworkHandlerBase handler;
		try
		{
			// A message with no registered handler throws KeyNotFoundException. The message is
			// logged and dropped.
			handler = m_HandlerFactory.GetHandler(cmd);
		}
		catch (KeyNotFoundException)
		{
			Debug.Log("Handler Not Found! id(" + cmd.GetId() + "), sid(" + cmd.GetSubId() + ")");
			return;
		}

        handler.Execute(cmd);
	}

    public void Send(ProtocolMessage cmd)
	{
        try
        {
            // Messages sent while disconnected are dropped without notice. Any exception is logged
            // instead of thrown, including the one raised when m_Client is still null before
            // Login.
            if (m_Client.isConnect())
            {
                m_Client.Send(cmd);
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
	}

	public void RegisterHandler(NetworkHandlerBase handler)
	{
		m_HandlerFactory.RegisterHandler(handler);
	}
	
	public NetworkClient NetworkClient
	{
		get { return m_Client; }
	}

	public static NetworkManager Instance
	{
		get { return s_Instance; }
	}
}
