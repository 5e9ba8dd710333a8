/*
 * Shows a battle card's HP as up to six stacked slider segments, plus its attack and level as
 * labels. Both values ease toward their targets on each fixed step. ChangeHp and ATChange set
 * targets, while SetHp and InitAt jump straight to a value. FixedUpdate closes a tenth of the gap
 * per step and snaps when the step rounds to zero or the value is past the target. SetAtValue
 * colours the attack label against the base attack given to InitAt.
 */
using UnityEngine;

public class Battle3D_LifeProgress : MonoBehaviour
{
    public UISlider[] LifeProgress;
    public UILabel AtValueLabel;
    public UILabel LVLabel;
    private uint AtChangeTo;
    private uint NowAtValue;
    private uint CardAtValue;
    private bool UpOrDown;//false代表减少 ture代表增多
    public uint HpChangeTo;
    private uint NowHp;
    /// <summary>
    /// Direction of the current HP change, set by ChangeHp. FixedUpdate uses it to snap once NowHp
    /// is found past the target.
    /// </summary>
    private bool AddOrDamage; //false代表受伤 ture代表治疗

    // Use this for initialization
    void Start()
    {
    }

    void FixedUpdate()
    {
        //血条变化
        if (NowHp != HpChangeTo)
        {
            // The step is a truncated tenth of the gap. From 1000 toward 500 it is -50, giving
            // 950. A gap under 10 gives a step of 0, which snaps to the target.
            int value = (int)((float)((int)(HpChangeTo - NowHp)) * 0.1);
            if (AddOrDamage == false && NowHp < HpChangeTo || AddOrDamage == true && NowHp > HpChangeTo || value == 0)
            {
                SetSliderValue(HpChangeTo);
            }
            else
            {
                SetSliderValue((uint)((long)NowHp + value));
            }
                
        }
        //At变化
        if (NowAtValue != AtChangeTo)
        {
            int value = (int)((float)((int)(AtChangeTo - NowAtValue)) * 0.1);
            if (UpOrDown == false && NowAtValue < AtChangeTo || UpOrDown == true && NowAtValue > AtChangeTo || value == 0)
            {
                SetAtValue(AtChangeTo);
            }
            else
            {
                SetAtValue((uint)((long)NowAtValue + value));
            }
        }
    }
    //血量改变
    public void ChangeHp(uint ChangeTo)
    {
        HpChangeTo = ChangeTo;
        if (ChangeTo < NowHp)
            AddOrDamage = false;
        else
            AddOrDamage = true;
    }
    //滑动血条
    public void SetSliderValue(uint Value)
    {
        SetHp(Value);
    }
    public void SetHp(uint hpvalue)
    {
        NowHp = hpvalue;
        // Segment sizes are 500, 1000, 2000, 4000, 5000 and 5000. Lower segments are shown full
        // and the top one takes the remainder: 2500 HP opens three segments, with the third at
        // (2500 - 1500) / 2000 = 0.5.
        if (hpvalue > 12500)
        {
            OpenProess(6);
            LifeProgress[5].sliderValue = (float)(hpvalue - 12500) / 5000;
        }
        else if (hpvalue > 7500)
        {
            OpenProess(5);
            LifeProgress[4].sliderValue = (float)(hpvalue - 7500) / 5000;
        }
        else if (hpvalue > 3500)
        {
            OpenProess(4);
            LifeProgress[3].sliderValue = (float)(hpvalue - 3500) / 4000;
        }
        else if (hpvalue > 1500)
        {
            OpenProess(3);
            LifeProgress[2].sliderValue = (float)(hpvalue - 1500) / 2000;
        }
        else if (hpvalue > 500)
        {
            OpenProess(2);
            LifeProgress[1].sliderValue = (float)(hpvalue - 500) / 1000;
        }
        else
        {
            OpenProess(1);
            LifeProgress[0].sliderValue = (float)(hpvalue) / 500;
        }
    }
    //显示几段血条
    public void OpenProess(uint Line)
    {
        // Segments below Line are activated and filled; the rest are hidden.
        for (int i = 0; i < LifeProgress.Length; i++)
        {
            if (i < Line)
            {
                LifeProgress[i].gameObject.SetActive(true);
                LifeProgress[i].sliderValue = 1;
            }
            else
                LifeProgress[i].gameObject.SetActive(false);
        }
    }
    //卡牌显示
    public void Show(bool isshow)
    {
        if (this.gameObject.activeSelf != isshow)
        {
            this.gameObject.SetActive(isshow);
        }

    }

    //at值改变,仅改变ChangeTo值 由每帧修改
    public void ATChange(uint ChangeTo)
    {
        AtChangeTo = ChangeTo;
        if (ChangeTo < NowAtValue)
            UpOrDown = false;
        else
            UpOrDown = true;
    }
    public void SetAtValue(uint Value)
    {
        NowAtValue = Value;
        AtValueLabel.text = Value.ToString();
        // Green above the base attack, white when equal, yellow below.
        if (Value > CardAtValue)
        {
            AtValueLabel.color = Color.green;
            AtValueLabel.text = AtValueLabel.text;
        }
        else if (Value == CardAtValue)
            AtValueLabel.color = Color.white;
        else
        {
            AtValueLabel.color = Color.yellow;
            AtValueLabel.text = AtValueLabel.text;
        }
    }

    public void InitAt(uint At, uint cardAtValue, short Level)
    {
        // Target and current value are set together so FixedUpdate does not ease from the old
        // attack.
        AtChangeTo = At;
        NowAtValue = At;
        CardAtValue = cardAtValue;
        LVLabel.text = Level.ToString();
        SetAtValue(At);
    }
}
