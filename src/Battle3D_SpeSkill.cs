/*
 * Holds inspector-set sprite, card manager and two frame animations; no behaviour.
 */
using UnityEngine;

public class Battle3D_SpeSkill : MonoBehaviour {
    public UISprite Word;
    public CardManager Card;
    public FrameAnimation BgAnim;
    public FrameAnimation CardAnim;
}
