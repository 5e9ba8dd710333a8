/*
 * Fills and animates one reward box: Seticon shows the reward's icon with a star bar or an amount,
 * and the tween end handlers bounce the box out and back and flip it back over.
 */
using UnityEngine;

public class LoginRewardSetIcon : MonoBehaviour
{
    public UISprite icon;
    public UISprite bg;
    public UISprite iconBg;
    public UISprite Star;
    public UILabel MoneyCount;

    public void Seticon(uint id)
    {
        //通用方法
        main.Instance.ShowIconByID(icon, id, bg);
        if (ConfigManager.Instance.RewardDataDic.ContainsKey(id))
        {
            switch (ConfigManager.Instance.RewardDataDic[id].Type)
            {
                case 1:
                    //scale 中没有分数
                    Star.transform.localScale = new Vector3(19*(int)ConfigManager.Instance.CardAttributeDic[ConfigManager.Instance.RewardDataDic[id].ItemID].quality,18, 1);
                    Star.enabled = true;
                    break;
                case 2 :
                    Star.transform.localScale = new Vector3(19 * (int)ConfigManager.Instance.MagicDataDic[ConfigManager.Instance.RewardDataDic[id].ItemID].star, 18, 1);
                    Star.enabled = true;
                    break;
                // Coin (4) and gold (8) rewards show their amount after "X".
                case 4:
                case 8:
                    MoneyCount.text = "X" + ConfigManager.Instance.RewardDataDic[id].Num.ToString(); ;
                    break;
                default:
                    break;
            }
        }
    }

    public void ChangeToBg(bool showbg)
    {
        iconBg.enabled = showbg;
        icon.enabled = !showbg;
    }
    public void HideStarLabel()
    {
        Star.enabled = false;
        MoneyCount.text = string.Empty;
    }

    /// <summary>
    /// At the start position the tween is turned off; otherwise it plays in reverse after 0.5 s, so
    /// a box moves out, waits and returns.
    /// </summary>
    public void PingPongEnd()
    {
        if (transform.localPosition == GetComponent<TweenPosition>().from)
            GetComponent<TweenPosition>().enabled = false;
        else
            UnityTimer .Start(this, 0.5f, new Callback(() => GetComponent<TweenPosition>().Play(false)));
        
     }
    /// <summary>
    /// After the forward flip the frame sprite is swapped and the rotation plays back; at the start
    /// angle nothing is done.
    /// </summary>
    public void RotationEnd()
    {
        if (transform.localEulerAngles == GetComponent<TweenRotation>().from)
        {

        }
        else
        {
            bg.spriteName = "AHeadKuang";
            GetComponent<TweenRotation>().Play(false);
        }
    }
}
