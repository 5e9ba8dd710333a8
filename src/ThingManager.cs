/*
 * Holds sprite and label references for one goods entry; it has no logic.
 */
using UnityEngine;

public class ThingManager : MonoBehaviour {

	public UISprite Img_ThingGourpbg;
	public UISprite Img_ThingGourp;
	public UISprite Img_NeedIcon;
	//*商品icon
	public UISprite Img_Icon;
	public GameObject Button_See;
	public UILabel Label_ThingName;
	public UILabel Label_NeedCount;
	
}
