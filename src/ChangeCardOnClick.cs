/*
 * Handles a click on one of ten card-slot buttons. It shows the loading circle, flags a card
 * change on GroupMain, hides the drag menu and stores which slot was clicked and which card UID it
 * holds. Only then does it open the card selection view. The slot number comes from the button's
 * GameObject name, so the object must be named Button_changecard1 to Button_changecard10.
 */
using UnityEngine;

//更换卡类记录UID与位置
public class ChangeCardOnClick : MonoBehaviour
{
    void OnClick()
    {
        main.Instance.LoadingCircle(true);

        // Card slots set 1 here; the magic-slot click handler sets 2 instead.
        GroupMain.Instance.remarkLabel = 1;

        GroupMain.Instance.SetDragMenuMainShow(false);

        // Runs before ShowCardSelect, so the slot number and UID are already stored when the
        // selection view opens.
        SetChangeCardUID();

        GroupMain.Instance.ShowCardSelect(true);
    }

    public void SetChangeCardUID()
    {
        // The 1-based slot number parsed from the object name; a name not listed in the switch
        // leaves it at 0.
        short count = 0;
        switch (this.name)
        {
            case "Button_changecard1":
                count = 1;
                break;
            case "Button_changecard2":
                count = 2;
                break;
            case "Button_changecard3":
                count = 3;
                break;
            case "Button_changecard4":
                count = 4;
                break;
            case "Button_changecard5":
                count = 5;
                break;
            case "Button_changecard6":
                count = 6;
                break;
            case "Button_changecard7":
                count = 7;
                break;
            case "Button_changecard8":
                count = 8;
                break;
            case "Button_changecard9":
                count = 9;
                break;
            case "Button_changecard10":
                count = 10;
                break;
        }

        // For example, Button_changecard3 with a two-card group gives 2 >= 3, which is false, so
        // UID 0 marks the slot as empty.
        if (GroupMain.Instance.currentCardGroup.Count >= count)
        {
            GroupMain.Instance.changeCardUID = GroupMain.Instance.currentCardGroup[count - 1];
        }
        else
        {
            GroupMain.Instance.changeCardUID = 0;
        }
        // Stored as the 1-based slot number whether or not the slot holds a card.
        GroupMain.Instance.cardSlon = count;
    }
}
