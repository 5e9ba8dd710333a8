/*
 * Shows a player's name, level and HP bar. ChangeHp stores the new HP at once, and Update then
 * moves the bar toward it with a step that grows every frame. The bar snaps to the exact ratio
 * when it reaches or passes the target.
 */
using UnityEngine;

public class Battle3D_PlayerInfoController : MonoBehaviour
{
    public UILabel PlayerName;
    public UISlider PlayerHpProcess;
    public UILabel PlayerLevel;
    bool StartChangeHp;
    int HpChangeTo;
    float ChangeTimer;
    [HideInInspector]
    public uint PlayerHp;
    uint PlayerMaxHp;
	// Use this for initialization
    void Start()
    {
	}

    void Update()
    {
        if (StartChangeHp)
        {
            ChangeTimer += Time.deltaTime;
            // ChangeTimer keeps growing, so each step is larger than the last. With max 1000, HP
            // going from 1000 to 600 and a 0.02 s frame, the bar moves from 1 to 0.992.
            PlayerHpProcess.sliderValue = PlayerHpProcess.sliderValue + ChangeTimer * (float)HpChangeTo / (float)PlayerMaxHp;

            if ((HpChangeTo > 0 && (int)(PlayerHpProcess.sliderValue * PlayerMaxHp) >= PlayerHp) || (HpChangeTo < 0 && (int)(PlayerHpProcess.sliderValue * PlayerMaxHp) <= PlayerHp))
            {
                PlayerHpProcess.sliderValue = (float)PlayerHp / (float)PlayerMaxHp;
                StartChangeHp = false;
                hpChangeEnd();
            }
        }
        
    }

    public void InitPlayerInfo(uint Hp, string name, short Level)
    {
        PlayerHp = Hp;
        PlayerMaxHp = Hp;
        PlayerHpProcess.sliderValue = 1;
        PlayerLevel.text = Level.ToString();
        PlayerName.text = name;
    }

    public void ChangeHp(int HpValue)
    {
        // An unchanged HP skips the animation and ends at once.
        if (HpValue == PlayerHp)
        {
            hpChangeEnd();
            return;
        }
        HpChangeTo = HpValue - (int)PlayerHp;
        ChangeTimer = 0f;
        StartChangeHp = true;
        PlayerHp = (uint)HpValue;
    }

    public void hpChangeEnd()
    {

    }
}
