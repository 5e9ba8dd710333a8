/*
 * Shows a player's HP, level and head icon, and animates HP changes. ChangeHp stores the new HP at
 * once and records the difference. Update then steps the displayed label toward the target each
 * frame. Once the label reaches or passes the target, Update snaps the label and slider to the
 * exact value and calls BattleMain.HpChangeEnd. That callback also fires directly when the HP is
 * unchanged.
 */
using UnityEngine;

public class PlayerInfoController : MonoBehaviour {
    public UILabel PlayerName;
    public UILabel PlayerHpLabel;
    public UILabel PlayerMaxHpLabel;
    public UISlider PlayerHpProcess;
    public UILabel PlayerLevel;
    public UISprite PlayerHead;
    private bool StartChangeHp = false;
    private int HpChangeTo = 0;
    [HideInInspector]
    public uint PlayerHp;
    private uint PlayerMaxHp;
    private float ChangeTimer;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //改变血量
        if (StartChangeHp)
        {
            ChangeTimer += Time.deltaTime;
            // The step grows with elapsed time. With HpChangeTo=-200, the label drops 20 per frame
            // at 0.1 s and 40 per frame at 0.2 s, so the change accelerates.
            PlayerHpLabel.text = (int.Parse(PlayerHpLabel.text) + (int)(ChangeTimer * HpChangeTo)).ToString();
            PlayerHpProcess.sliderValue = float.Parse(PlayerHpLabel.text) / (float)PlayerMaxHp;
            //血量变化达到HP值了,或者超过了
            if ((HpChangeTo > 0 && int.Parse(PlayerHpLabel.text) >= (int)PlayerHp)
                || (HpChangeTo < 0 && int.Parse(PlayerHpLabel.text) <= (int)PlayerHp))
            {
                PlayerHpLabel.text = PlayerHp.ToString();
                PlayerHpProcess.sliderValue = (float)PlayerHp / (float)PlayerMaxHp;
                StartChangeHp = false;
                hpChangeEnd();
            }
        }
    }

    //初始化用户资料
    public void InitPlayerInfo(uint Hp,uint head,short Level)
    {
        PlayerHp = Hp;
        // Max HP is taken from the starting HP, so the slider begins full.
        PlayerMaxHp = Hp;
        PlayerHpLabel.text = PlayerHp.ToString();
        PlayerMaxHpLabel.text = PlayerMaxHp.ToString();
        PlayerHpProcess.sliderValue = 1;
        main.Instance.SetHeadIcon(PlayerHead, head);
        PlayerLevel.text = Level.ToString();
    }

    //刷新用户血量
    public void ChangeHp(int HpValue)
    {
        if (HpValue != (int)PlayerHp)
        {
            HpChangeTo = HpValue - (int)PlayerHp;
            ChangeTimer = 0;
            StartChangeHp = true;
            PlayerHp = (uint)HpValue;
        }
        else//血量没变化
			hpChangeEnd();
    }

    //血量改变结束的回调
	public void hpChangeEnd()
	{
		BattleMain.Instance.HpChangeEnd();
	}
}
