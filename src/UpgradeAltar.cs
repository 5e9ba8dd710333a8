/*
 * Altar upgrade button that checks the player's level and honour against the parent AltarItem's
 * data before calling its UpgradeAltar; either shortfall shows a message and stops.
 */
using UnityEngine;

public class UpgradeAltar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        AltarItem item = transform.parent.GetComponent<AltarItem>();
        if(item != null)
        {
            // Level is checked first, so a player short on both sees only the level message.
            if (main.Instance.playInfo.level < item.altarData.levellimit)
            {
                main.Instance.MessageBox("你需要达到" + item.altarData.levellimit + "级才能进行下一次升级!");
                return;
            }

            if (main.Instance.playInfo.honor < item.altarData.consumevalue)
            {
                main.Instance.MessageBox("荣誉值不足！");
                return;
            }
            
            item.UpgradeAltar();
        }
    }
}
