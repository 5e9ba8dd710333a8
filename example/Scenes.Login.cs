using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The Login scene: LoginMain and the panels its Start shows and hides.
    /// </summary>
    static void BuildLogin()
    {
        GameObject root = new GameObject("Login");
        root.SetActive(false);
        LoginMain login = root.AddComponent<LoginMain>();
        login.AccountLoginControler = Child<AccountLoginControler>(root, "AccountLogin");
        Child<UIInput>(login.AccountLoginControler.gameObject, "Input_Account");
        Child<UIInput>(login.AccountLoginControler.gameObject, "Input_Password");
        login.ChooseServerControler = Child<ChooseServerControler>(root, "ChooseServer");
        login.CreateCharacterControler = Child<CreateCharacterControler>(root, "CreateCharacter");
        Child<UIInput>(login.CreateCharacterControler.gameObject, "PetName");
        Child<UIInput>(login.CreateCharacterControler.gameObject, "InviteCode");
        login.GuestLoginControler = Child<GuestLoginControler>(root, "GuestLogin");
        login.GuestLoginControler.startNoAccount = Child<StartGame>(login.GuestLoginControler.gameObject, "Start").gameObject;
        login.CreateCharacterControler.CreatButton = Child<RequestcreatCharacter>(login.CreateCharacterControler.gameObject, "Create");
        login.RegisteredControler = Child<RegisteredControler>(root, "Registered");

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
