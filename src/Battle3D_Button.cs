/*
 * Runs the battle or menu action chosen by the inspector-set type byte when the button is clicked.
 * Values outside 0 to 6 do nothing.
 */
using UnityEngine;

public class Battle3D_Button : MonoBehaviour {

    public byte type;

    void OnClick()
    {
        switch (type)
        {
            case 0:
                Battle3DMain.Instance.AutoBattle();
                break;
            case 1:
                Battle3DMain.Instance.EndOfTrun();
                break;
            case 2:
                Battle3DMain.Instance.SkipBattle();
                break;
            case 3:
                Battle3DMain.Instance.NextStep();
                break;
            case 4:
                // While the UIButton component is disabled, the click shows a tip and returns
                // instead of calling Turbo.
                if (!GetComponent<UIButton>().enabled)
                {
                    main.Instance.ShowTips("主角达到3级后开启");
                    return;
                }
                Battle3DMain.Instance.Turbo();
                break;
            case 5:
                {
                    // The DrawCard level is loaded only when CheckLevel(4) passes, and GoSceneType
                    // is cleared before the load.
                    if (main.Instance.CheckLevel(4) == true)
                    {
                        main.Instance.GoSceneType = SecondaryButton.Null;
                        main.Instance.LoadLeveL(Level.DrawCard);
                    }
                    break;
                }
            case 6:
                {
                    // The drag menu is hidden before the strengthen panel is opened.
                    DragMenuMain.Instance.ShowDragMenu(false);
                    DragMenuMain.Instance.ShowStrengthen(true, DragMenuType.Strengthen);
                }
                break;
        }
    }
}
