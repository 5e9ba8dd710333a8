/*
 * Opens a sort or filter selector whose type depends on the clicked button's GameObject name and
 * on the screen marked by main.cardRemarkLabel. Screen 1 follows GroupMain.remarkLabel (1 cards, 2
 * spells), screen 2 is cards, screen 3 is spells, and screen 4 follows the sell screen's current
 * sell type, so the same button sorts or filters cards or spells depending on context.
 */
using UnityEngine;
public class RankButtonOnClick : MonoBehaviour
{
    void OnClick()
    {
        // The drag menu is hidden only on the sell screen.
        if (main.Instance.cardRemarkLabel == 4)
        {
            DragMenuMain.Instance.ShowDragMenu(false);
        }

        // Must run before cloneSelector is read, since the cases below configure that clone
        // through its SelectItemController.
        CardSelect.Instance.CreateSelectorInstance();
        GameObject clone = CardSelect.Instance.cloneSelector;

        // Any other name, or a screen value no branch matches, leaves the selector created but
        // never initialized.
        string name = this.name;
        switch (name)
        {
            case "RankButton":

                if (main.Instance.cardRemarkLabel == 1)
                {
                    if (GroupMain.Instance.remarkLabel == 1u)
                    {
                        clone.GetComponent<SelectItemController>().SelectItemInit(SelectType.SortAtt);
                    }
                    else if (GroupMain.Instance.remarkLabel == 2u)
                    {
                        clone.GetComponent<SelectItemController>().SelectItemInit(SelectType.MagicSort);
                    }

                }
                else if (main.Instance.cardRemarkLabel == 2)
                {
                    clone.GetComponent<SelectItemController>().SelectItemInit(SelectType.SortAtt);
                }
                else if (main.Instance.cardRemarkLabel == 3)
                {
                    clone.GetComponent<SelectItemController>().SelectItemInit(SelectType.MagicSort);
                }
                else if (main.Instance.cardRemarkLabel == 4)
                {
                    // A sell type other than these two gets no initialization.
                    switch (CardSellMain.Instance.currentSellType)
                    {
                        case SellType.SellCard:
                            clone.GetComponent<SelectItemController>().SelectItemInit(SelectType.SortAtt);
                            break;
                        case SellType.SellMagic:
                            clone.GetComponent<SelectItemController>().SelectItemInit(SelectType.MagicSort);
                            break;
                    }
                }

                break;

            case "StarButton":
                // Star sorting is the same on every screen.
                clone.GetComponent<SelectItemController>().SelectItemInit(SelectType.SortStar);
                break;

            case "CampButton":
                // Mirrors RankButton's screen checks, with camp filters in place of the attribute
                // sorts.
                if (main.Instance.cardRemarkLabel == 1)
                {
                    if (GroupMain.Instance.remarkLabel == 1u)
                    {
                        clone.GetComponent<SelectItemController>().SelectItemInit(SelectType.SortCamp);
                    }
                    else if (GroupMain.Instance.remarkLabel == 2u)
                    {
                        clone.GetComponent<SelectItemController>().SelectItemInit(SelectType.MagicCamp);
                    }

                }
                else if (main.Instance.cardRemarkLabel == 2)
                {
                    clone.GetComponent<SelectItemController>().SelectItemInit(SelectType.SortCamp);
                }
                else if (main.Instance.cardRemarkLabel == 3)
                {
                    clone.GetComponent<SelectItemController>().SelectItemInit(SelectType.MagicCamp);
                }
                else if (main.Instance.cardRemarkLabel == 4)
                {
                    switch (CardSellMain.Instance.currentSellType)
                    {
                        case SellType.SellCard:
                            clone.GetComponent<SelectItemController>().SelectItemInit(SelectType.SortCamp);
                            break;
                        case SellType.SellMagic:
                            clone.GetComponent<SelectItemController>().SelectItemInit(SelectType.MagicCamp);
                            break;
                    }
                }
                break;

            // The battle group in use is switched only in the Group scene.
            case "GroupButton":
                // Uses SortGroup whatever cardRemarkLabel holds.
                clone.GetComponent<SelectItemController>().SelectItemInit(SelectType.SortGroup);
                break;
        }
    }
}
