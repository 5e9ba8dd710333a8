using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The Login scene: LoginMain, its guest, account, register, create-character and server
    /// panels with their buttons, the notice board and the loading bar.
    /// </summary>
    static void BuildLogin()
    {
        GameObject root = new GameObject("Login");
        root.SetActive(false);
        LoginMain login = root.AddComponent<LoginMain>();

        // The first panel: start as a guest, log in with an account, register, choose a server.
        login.GuestLoginControler = Child<GuestLoginControler>(root, "GuestLogin");
        login.GuestLoginControler.startNoAccount = Child<StartGame>(login.GuestLoginControler.gameObject, "Start").gameObject;
        login.GuestLoginControler.startWithAcount = Child<AccountLogin>(login.GuestLoginControler.gameObject, "Account").gameObject;
        Child<RequestRegistered>(login.GuestLoginControler.gameObject, "Register");
        UIButtonMessage server = Child<UIButtonMessage>(login.GuestLoginControler.gameObject, "Server");
        server.target = root;
        server.functionName = "ShowChooseServer";

        login.AccountLoginControler = Child<AccountLoginControler>(root, "AccountLogin");
        Child<UIInput>(login.AccountLoginControler.gameObject, "Input_Account");
        Child<UIInput>(login.AccountLoginControler.gameObject, "Input_Password");
        Child<RequestLogin>(login.AccountLoginControler.gameObject, "Login");
        Child<AccountLoginReturn>(login.AccountLoginControler.gameObject, "Return");

        login.RegisteredControler = Child<RegisteredControler>(root, "Registered");
        foreach (string field in new string[] { "Count", "PassWork", "PassWorkDouble" })
        {
            Child<UIInput>(login.RegisteredControler.gameObject, field);
            Child<UILabel>(login.RegisteredControler.gameObject, field + "Tip");
        }
        Child<RequestRegister>(login.RegisteredControler.gameObject, "Register");
        Child<AccountLoginReturn>(login.RegisteredControler.gameObject, "Return");

        // A row per entry of the server list, made when the panel first shows.
        login.ChooseServerControler = Child<ChooseServerControler>(root, "ChooseServer");
        login.ChooseServerControler.ServerPrefab = Prefab("Server", delegate (GameObject entry)
        {
            entry.AddComponent<ServerChoose>();
            Child<UILabel>(entry, "Label");
        });

        // The heroines to choose from (their card ids), the name with its dice, and Create.
        CreateCharacterControler create = Child<CreateCharacterControler>(root, "CreateCharacter");
        login.CreateCharacterControler = create;
        Child<UIInput>(create.gameObject, "PetName");
        Child<UIInput>(create.gameObject, "InviteCode");
        Child<ChangeCharacterName>(create.gameObject, "Dice");
        int[] heroines = { 60303000, 10000101, 23304010 };
        for (int i = 0; i < heroines.Length; i++)
        {
            ChooseCharacter choose = Child<ChooseCharacter>(create.gameObject, "Character" + (i + 1));
            choose.Controller = create;
            choose.index = i;
            choose.cardid = heroines[i];
        }
        create.SelectAnimation = Child(create.gameObject, "Selected").transform;
        create.SelectAnimation.gameObject.SetActive(false);
        create.CreatButton = Child<RequestcreatCharacter>(create.gameObject, "Create");

        login.LoadingBar = Child<ApplicationMethod>(root, "LoadingBar");
        LoadingPanel loading = Child<LoadingPanel>(login.LoadingBar.gameObject, "LoadingPanel");
        login.LoadingBar.LoadingPanel = Fill(loading);
        loading.LoadingProgressBar.sliderValue = 0f;
        loading.LoadingProgressBar.foreground = Child(loading.LoadingProgressBar.gameObject, "Foreground").transform;
        loading.gameObject.SetActive(false);

        // The notice board: a row per notice, its detail view, and OK, which goes on to the hub.
        login.GameActController = Child<GameActManager>(root, "GameAct");
        login.GameActController.ActPrefab = Prefab("Act", delegate (GameObject act)
        {
            act.AddComponent<UIDragPanelContents>();
            act.AddComponent<GameActObjManager>().Titlelabel = Child<UILabel>(act, "Title");
        });
        login.GameActController.DargPanel = Child<UIDraggablePanel>(login.GameActController.gameObject, "Panel");
        login.GameActController.ShowManager = Fill(Child<GameActShowInfo>(login.GameActController.gameObject, "Info"));
        login.GameActController.ShowManager.gameObject.SetActive(false);
        Child<GameActOkBtn>(login.GameActController.gameObject, "OK");
        login.GameActController.gameObject.SetActive(false);
        root.SetActive(true);
    }
}
