/*
 * One row in the friend grid. setFriendItemInfo fills in the name, level and head icon, and clicks
 * toggle selection. Only one row in FriendController.FriendInfoPanels can be selected: selecting
 * first clears every highlight, then marks this row and stores prefabN in the controller's
 * selection field for the current list state.
 */
using UnityEngine;


public class FriendItem : MonoBehaviour
{

    public UISprite headSprite;
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UISprite selectLightSprite;
    public bool selected = false;
    /// <summary>
    /// This row's index in its list's data, set by FriendController.setFriendList; -1 until then.
    /// </summary>
    public int prefabN = -1;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setFriendItemInfo(friendInfo friendData)
    {
        nameLabel.text = friendData.name;
        levelLabel.text = friendData.level.ToString();
        main.Instance.SetHeadIcon(headSprite, friendData.head);
    }

    /// <summary>
    /// Clears the highlight and selected flag on every row, including this one, before setting this
    /// row, so at most one row is selected.
    /// </summary>
    void selectFriendItem()
    {
        foreach (GameObject obj in InterfaceMain.Instance.FriendController.FriendInfoPanels)
        {
            obj.transform.GetComponent<FriendItem>().selectLightSprite.gameObject.SetActive(false);
            obj.transform.GetComponent<FriendItem>().selected = false;
        }
        selected = true;
        transform.GetComponent<FriendItem>().selectLightSprite.gameObject.SetActive(true);
    }

    void OnClick()
    {
        // The click is ignored when there is no controller or the grid is empty.
        if (InterfaceMain.Instance.FriendController != null && InterfaceMain.Instance.FriendController.FriendInfoPanels.Count > 0)
        {
            if (!selected)
            {
                if (InterfaceMain.Instance.FriendController.currState == FriendController.GridPanelState.friendListState)
                {
                    selectFriendItem();
                    InterfaceMain.Instance.FriendController.friendDeleteNo = prefabN;
                }
                else if (InterfaceMain.Instance.FriendController.currState == FriendController.GridPanelState.applyFriendListState)
                {
                    selectFriendItem();
                    InterfaceMain.Instance.FriendController.friendAgreeNo = prefabN;
                }
                else if (InterfaceMain.Instance.FriendController.currState == FriendController.GridPanelState.addFriendState)
                {
                    // In the search state a click only records friendSearchNo. The row is not
                    // highlighted or marked selected, so every later click on it takes this branch
                    // again.
                    InterfaceMain.Instance.FriendController.friendSearchNo = prefabN;
                }
            }
            else
            {
                // A second click on a selected row removes its highlight and clears the matching
                // selection index.
                transform.GetComponent<FriendItem>().selectLightSprite.gameObject.SetActive(false);
                selected = false;
                if (InterfaceMain.Instance.FriendController.currState == FriendController.GridPanelState.friendListState)
                {
                    InterfaceMain.Instance.FriendController.friendDeleteNo = -1;
                }
                else if (InterfaceMain.Instance.FriendController.currState == FriendController.GridPanelState.applyFriendListState)
                {
                    InterfaceMain.Instance.FriendController.friendAgreeNo = -1;
                }
                else if (InterfaceMain.Instance.FriendController.currState == FriendController.GridPanelState.addFriendState)
                {
                    InterfaceMain.Instance.FriendController.friendAgreeNo = -1;
                }

            }
        }
    }
}
