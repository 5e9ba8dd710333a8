/*
 * Handles a button that, when clicked, counts the zero entries in the parent GambleControler's
 * changeBetData to set a diamond cost. It then checks that cost with CheckDiamond, sends
 * stUserChangeBetResultCmd carrying that array and shows a loading circle, first asking for
 * confirmation when IsChangeBetData returns false. SetUseAble shows and re-enables the button and
 * picks one of two positions.
 */
using UnityEngine;

/// <summary>
/// 改变设定值按钮脚本
/// </summary>
public class ChangePointBtn : MonoBehaviour
{
    public void SetUseAble(bool useAble)
    {
        SetVisible(true);
        GetComponent<UIButton>().isEnabled = true;
        if (useAble)
        {
			transform.localPosition = new Vector3(0f,-265f,0f);
        }
        else
        {
			transform.localPosition = new Vector3(155f,-265f,0f);
        }
    }

    public void SetVisible(bool show)
    {
        gameObject.SetActive(show);
    }

    /// <summary>
    /// 事件
    /// </summary>
    private void OnClick()
    {
        // The GambleControler must sit on the parent object; without it a click does nothing.
        GambleControler gambleController = transform.parent.GetComponent<GambleControler>();
        if(gambleController != null)
        {
            byte num = 0;
            for (byte i = 0; i < gambleController.changeBetData.Length; i++)
            {
                if (gambleController.changeBetData[i] == 0)
                {
                    num++;
                }
            }
            // Maps the zero count to a cost: 0→2, 1→8, 2→14, 3→18, 4→20, so two zeros cost 14; a
            // larger count stays as the cost.
            if (num == 1)//计算改变下注倍率的奖池
            {
                num = 8;
            }
            else if (num == 2)
            {
                num = 14;
            }
            else if (num == 3)
            {
                num = 18;
            }
            else if (num == 4)
            {
                num = 20;
            }
            else if (num == 0)
            {
                num = 2;
            }

            // If CheckDiamond returns false, nothing is sent.
            if (!main.Instance.CheckDiamond((uint)num))
            {
                return;
            }

            if (!gambleController.IsChangeBetData())
            {
                //提示更换奖池
                main.Instance.ShowMessagePanel(MessagePanelType.YesOrNo, "确定全部更换吗？");
                // The send runs only when the panel calls this handler, so the button stays
                // enabled until then.
                main.Instance.MessagePanelManager.handle = () => {
                    gameObject.GetComponent<UIButton>().isEnabled = false;
                    stUserChangeBetResultCmd send1 = new stUserChangeBetResultCmd();
                    send1.result = gambleController.changeBetData;
                    NetworkManager.Instance.Send(send1);
                    main.Instance.LoadingCircle(true);
                };
            }
            else
            {
                // Disabling prevents repeat sends until SetUseAble re-enables the button.
                gameObject.GetComponent<UIButton>().isEnabled = false;
                stUserChangeBetResultCmd send = new stUserChangeBetResultCmd();
                send.result = gambleController.changeBetData;
                NetworkManager.Instance.Send(send);
                main.Instance.LoadingCircle(true);
            }
        }
    }
}
