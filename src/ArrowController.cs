/*
 * Rotates the arrow image to a given angle and tweens it 25 units out from the origin in that
 * direction. For example, SetArrow(45) plays from (0,0,0) to (25,25,0), and SetArrow(180) plays to
 * (-25,0,0).
 */
using UnityEngine;

public class ArrowController : MonoBehaviour {

	public TweenPosition Img;

	private float Xpos = 0;

	private float Ypos = 0;

	private float EulerAngler = 10;

	// Use this for initialization
	void Start()
	{

	}

	/// <summary>
	/// 设定箭头的旋转角度，通过单位角度设定X和Y的偏移量。
	/// </summary>
	/// <param name="Angler">Angler.</param>
	public void SetArrow(float Angler)
	{
		EulerAngler = Angler;

        Img.transform.localEulerAngles = new Vector3(0, 0, Angler);

		// Only exactly 0 and 180 give no vertical offset; other angles below 180 move up by 25 and
		// the rest move down.
		if(EulerAngler == 0 || EulerAngler == 180)
		{
			Ypos = 0;
		}
		else if(EulerAngler < 180)
		{
			Ypos = 25;
		}
		else
		{
			Ypos = -25;
		}

		if(EulerAngler == 90 || EulerAngler == 270)
		{
			Xpos = 0 ;
		}
		else if(EulerAngler < 90 || EulerAngler > 270)
		{
			Xpos = 25;
		}
		else
		{
			Xpos = -25;
		}

		Img.from = Vector3.zero;

		Img.to = Vector3.zero+new Vector3(Xpos,Ypos,0);

		Img.Reset();

		Img.Play(true);
	}
}
