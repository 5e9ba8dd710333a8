/*
 * Hub of the login scene, reached through the static Instance. On start it logs in to the network,
 * loads the random-name table and shows the guest screen. Its Show methods switch screens by
 * hiding the others and showing one. It also builds random character names from the table and
 * handles the server's registration reply, clearing the form on failure and logging in with the
 * new account on success.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class LoginMain : MonoBehaviour {

    private static LoginMain Instance_;
    public AccountLoginControler AccountLoginControler;

    public ChooseServerControler ChooseServerControler;

    public CreateCharacterControler CreateCharacterControler;

    public GuestLoginControler GuestLoginControler;

    public RegisteredControler RegisteredControler;

    public bool canLoadInterface;

    public ApplicationMethod LoadingBar;

    public GameActManager GameActController;

    /// <summary>
    /// Unity creates the component through this constructor, so Instance points at the most
    /// recently constructed LoginMain; OnDestroy does not reset it.
    /// </summary>
    public LoginMain()
    {
        Instance_ = this;
    }

	// Use this for initialization
	void Start ()
    {
        NetworkManager.Instance.Login();
        main.Instance.InitPlayerInfo();

        ShowGuestLogin();
        // Builds other than Localtest and ipay hide the no-account start button.
        if (main.Instance.ThisVersion != SDKVersion.Localtest && main.Instance.ThisVersion != SDKVersion.ipay)
        {
            GuestLoginControler.InitSDKLogin();
        }
        // Fills heroName, so GetRandomName returns an empty string until this has run.
        ReadNameXml();
		main.Instance.LoadingCircle(false);
	}

    /// <summary>
    /// Expects records split by '|' and fields split by ',' as id,title,firstname,lastname; for
    /// example "1,a,b,c|2,d,e,f" gives ids 1 and 2. A record with fewer than four fields, a
    /// non-numeric id (including an empty record after a trailing '|') or a repeated id throws and
    /// stops the load.
    /// </summary>
    void ReadNameXml()
    {
        TextAsset binAsset = Resources.Load("Config/namegenerate", typeof(TextAsset)) as TextAsset;

        if (null == binAsset)
        {
            Debug.LogError("TXT item is null!");
            return;
        }
        string configxml = binAsset.text;
        string[] splitStrArray = configxml.Split('|');

        for (int i = 0; i < splitStrArray.Length; i++)
        {
            string[] splitStr = splitStrArray[i].Split(',');
            HeroName data = new HeroName();
            data.id = uint.Parse(splitStr[0]);
            data.title = splitStr[1];
            data.firstname = splitStr[2];
            data.lastname = splitStr[3];
            heroName.Add(data.id, data);
        }
        binAsset = null;
        Resources.UnloadUnusedAssets();
    }

    Dictionary<uint, HeroName> heroName = new Dictionary<uint, HeroName>();

    public string GetRandomName()
    {
        string heroname = string.Empty;
        // Random.Range with int arguments excludes the maximum, so this picks from 1 to Count;
        // with 3 entries it picks 1, 2 or 3. The title, first name and last name are drawn
        // independently, and a part whose id is missing from the table is left out, so ids must
        // run from 1 to Count for every part to appear.
        int nameid = UnityEngine.Random.Range(1, heroName.Count + 1);
        if (heroName.ContainsKey((uint)nameid))
        {
            heroname = heroName[(uint)nameid].title;
        }
        nameid = UnityEngine.Random.Range(1, heroName.Count + 1);
        if (heroName.ContainsKey((uint)nameid))
        {
            heroname += heroName[(uint)nameid].firstname;
        }
        nameid = UnityEngine.Random.Range(1, heroName.Count + 1);
        if (heroName.ContainsKey((uint)nameid))
        {
            heroname += heroName[(uint)nameid].lastname;
        }

        return heroname;
    }

    public class HeroName
    {
        public uint id;
        public string title;
        public string firstname;
        public string lastname;
    }
	// Update is called once per frame
	void Update () 
    {

	}

    void OnDestroy()
    {
    }

    public static LoginMain Instance
    {
        get
        {
            return Instance_;
        }
    }

    public void ShowGuestLogin()
    {
        AccountLoginControler.Show(false);
        ChooseServerControler.Show(false);
        CreateCharacterControler.Show(false);
        GuestLoginControler.Show(true);
        RegisteredControler.Show(false);
    }

    public void ShowAccountLogin() {
        ChooseServerControler.Show(false);
        CreateCharacterControler.Show(false);
        GuestLoginControler.Show(false);
        RegisteredControler.Show(false);
        AccountLoginControler.Show(true);
    }

    public void ShowCreateCharacter()
    {
        main.Instance.LoadingCircle(false);
        AccountLoginControler.Show(false);
        ChooseServerControler.Show(false);
        CreateCharacterControler.Show(true);
        GuestLoginControler.Show(false);
        RegisteredControler.Show(false);
    }

    public void ShowChooseServer()
    {
        AccountLoginControler.Show(false);
        ChooseServerControler.Show(true);
        CreateCharacterControler.Show(false);
        GuestLoginControler.Show(false);
        RegisteredControler.Show(false);
    }

    public void ShowRegistered()
    {
        AccountLoginControler.Show(false);
        ChooseServerControler.Show(false);
        CreateCharacterControler.Show(false);
        GuestLoginControler.Show(false);
        RegisteredControler.Show(true);
    }

    public void ShowGameAct()
    {
        AccountLoginControler.Show(false);
        ChooseServerControler.Show(false);
        CreateCharacterControler.Show(false);
        GuestLoginControler.Show(false);
        RegisteredControler.Show(false);
        GameActController.Show(true);
    }

    /// <summary>
    /// Result 0 means the account is already registered and 2 means the character name exists; both
    /// clear the form and the saved user name and password. Result 1 reports success and logs in
    /// with the trimmed account and password. Any other value only hides the loading circle.
    /// </summary>
    public void RegisterReturn(stUserReturnRegisterAccountCmd cmd)
    {
        main.Instance.LoadingCircle(false);
        if (cmd.result == 0)
        {
            RegisteredControler.CoutTip = "该账户已被注册";
            RegisteredControler.ResetRegistered();
            PlayerPrefs.DeleteKey(PlayerPrefsKey.UserName.ToString());
            PlayerPrefs.DeleteKey(PlayerPrefsKey.PassWork.ToString());
        }
        else if (cmd.result == 2)
        {
            RegisteredControler.CoutTip = "角色名已存在";
            RegisteredControler.ResetRegistered();
            PlayerPrefs.DeleteKey(PlayerPrefsKey.UserName.ToString());
            PlayerPrefs.DeleteKey(PlayerPrefsKey.PassWork.ToString());
        }
        else if (cmd.result == 1)
        {
            RegisteredControler.CoutTip = "注册成功";
            NetworkManager.Instance.AccoutLogin(RegisteredControler.Count.Trim(), RegisteredControler.PassWork.Trim(),false);
        }

    }
}
