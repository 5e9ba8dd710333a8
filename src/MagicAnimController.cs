/*
 * Plays the banner effect for one magic card. SetMagicAnimationState picks a frame animation by
 * the card's configured style and sets the card art at twice its pixel-perfect size. It then
 * slides the art from x -700 to 100 over 0.68 s times BattleSpeed. MagicAnimEnd reports the end to
 * BattleMain, destroys this object and unloads unused assets.
 */
using UnityEngine;

public class MagicAnimController : MonoBehaviour {
    public FrameAnimation AnimationScript;
    public UISprite AnimationSprite;
    public UISprite MagicImg;
    public TweenPosition MagicImgPos;

    //置换显示样式
    //ID：魔法卡ID
    public void SetMagicAnimationState(uint MagicID)
    {
        AnimationSprite.enabled = true;
        AnimationScript.enabled = true;
        if (ConfigManager.Instance.MagicDataDic.ContainsKey(MagicID))
        {
            MagicXMLData magicxml = ConfigManager.Instance.MagicDataDic[MagicID];
            // Only styles 1 to 4 set a frame sequence; any other style leaves the previous
            // ImageName and sprite in place.
            switch (magicxml.style)
            {
                case 1:
                    AnimationScript.ImageName = "manaeffect1";
                    AnimationSprite.spriteName = "manaeffect1_01";
                    break;
                case 2:
                    AnimationScript.ImageName = "manaeffect2";
                    AnimationSprite.spriteName = "manaeffect2_01";
                    break;
                case 3:
                    AnimationScript.ImageName = "manaeffect3";
                    AnimationSprite.spriteName = "manaeffect3_01";
                    break;
                case 4:
                    AnimationScript.ImageName = "manaeffect4";
                    AnimationSprite.spriteName = "manaeffect4_01";
                    break;
            }
            AnimationScript.Speed = 0.06f * BattleMain.Instance.BattleSpeed;
            MagicImg.spriteName = magicxml.manaeffect;
            MagicImg.MakePixelPerfect();
            // Scale is doubled after MakePixelPerfect, giving twice the sprite's pixel-perfect
            // size.
            MagicImg.transform.localScale = 2f * MagicImg.transform.localScale;
            MagicImgPos.from = new Vector3(-700, 0, 0);
            MagicImgPos.to = new Vector3(100, 0, 0);
            MagicImgPos.duration = 0.68f * BattleMain.Instance.BattleSpeed;
            AnimationSprite.enabled = true;
            AnimationScript.enabled = true;
            MagicImgPos.Reset();
            MagicImgPos.Play(true);
        }
        else
        {
            // For an unknown ID no animation is set up; ShowBattleResult is called and an error is
            // logged.
            BattleMain.Instance.ShowBattleResult();
            Debug.LogError("the Magicid not in XML id=" + MagicID);
        }
    }

    //条幅落下动画结束后的回调
    public void MagicAnimEnd()
    {
        BattleMain.Instance.MagicAnimEnd();
        DestroyObject(this.gameObject);
        Resources.UnloadUnusedAssets();
    }
}
