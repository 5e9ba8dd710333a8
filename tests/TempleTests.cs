using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The temple (Scene11_Fane), reached from the hub's side menu: soul jade, war drum and altar.
/// </summary>
[Collection("Game")]
public class TempleTests : IDisposable
{
    BootedGame game;
    string guest = PlayerPrefs.GetString(PlayerPrefsKey.Guest.ToString());

    public TempleTests(BootedGame game)
    {
        this.game = game;
    }

    public void Dispose()
    {
        ForgetNewGuest(guest);
    }

    /// <summary>
    /// Plays a new guest in, its character made at the given level, so the test starts from a
    /// new character's state.
    /// </summary>
    internal static void EnterAsNewGuest(BootedGame game, short level)
    {
        PlayerPrefs.DeleteKey(PlayerPrefsKey.Guest.ToString());
        game.Server.NewCharacterLevel = level;
        game.EnterAsGuest();
        game.Server.NewCharacterLevel = 1;
    }

    /// <summary>
    /// Remembers the guest played before the test again.
    /// </summary>
    internal static void ForgetNewGuest(string guest)
    {
        PlayerPrefs.SetString(PlayerPrefsKey.Guest.ToString(), guest);
        if (guest == "")
            PlayerPrefs.DeleteKey(PlayerPrefsKey.Guest.ToString());
    }

    /// <summary>
    /// From the hub, once it has opened, the side menu's button and its sub-menu's button for the
    /// sub-screen, until the level is loaded and its side menu shown.
    /// </summary>
    internal static void Open(BootedGame game, string menu, string subScreen, Level level)
    {
        main.Instance.LoadLeveL(Level.Interface);
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == Level.Interface && DragMenuMain.Instance.DragMenuControlerIsShow());
        // The hub's own requests, the last sent when its opening tween ends, are answered first.
        game.StepUntil(() => !main.Instance.LevelAnimTexture.GetComponent<TweenScale>().enabled);
        DateTime answered = DateTime.Now.AddSeconds(0.5);
        game.StepUntil(() => DateTime.Now > answered);
        Assert.True(Commands.Click("main/Camera/DragMenu/Controler/" + menu));
        Assert.True(Commands.Click("main/Camera/DragMenu/Secondary/" + menu + "/" + subScreen));
        game.StepUntil(() => LeveLManager.Instance.CurrentLevel == level && DragMenuMain.Instance.ButtonRetrun.activeSelf);
    }

    internal static string Label(string path)
    {
        GameObject go = Commands.Find(path);
        Assert.NotNull(go);
        return go.GetComponent<UILabel>().text;
    }
}
