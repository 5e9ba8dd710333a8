/*
 * Confirm button of the upgrade preview: restores the drag menu and matching upgrade screen, sends
 * that screen's upgrade message, then destroys the preview.
 */
using UnityEngine;

public class PreviewUpgrade : MonoBehaviour
{
	void OnClick ()
	{
        DragMenuMain.Instance.ShowDragMenu(true);
		
		if(main.Instance.cardRemarkLabel == 2)
		{
			CardStrengthenMain.Instance.SetCardStrengthenShow(true);
			CardStrengthenMain.Instance.SendUpgradeMsg();
		}
		if(main.Instance.cardRemarkLabel == 3)
		{
			MagicMain.Instance.SetMagicUpgradeShow(true);
			MagicMain.Instance.SendUpgradeMagicMsg();
		}

		Destroy(transform.parent.parent.gameObject);
	}
}
