/*
 * Animates the loading bar on a timer rather than on real progress. The bar's value grows by 0.3
 * per second, so it passes 0.99 after about 3.3 s, and two sprites follow its filled edge. After
 * that, once LoginMain reports canLoadInterface, it requests the Interface scene a single time.
 */
using UnityEngine;

public class LoadingPanel : MonoBehaviour {

	public UISlider LoadingProgressBar;
	private float timing;
	private Level WaitToChange;
	public UISprite rw;
	public UISprite light;
	public UISprite frame;
	
	private float animPosX_width;
	private float animPosX_left;
	private float animPosY_rw;
	private float animPosY_light;
	// Use this for initialization
	void Start () {
		timing = 0.0f;
		// The left edge is the foreground's centre x minus half its x scale, because the scale
		// holds the bar's width. The fill edge is therefore left + value × width.
		animPosX_left = LoadingProgressBar.foreground.transform.localPosition.x
						- LoadingProgressBar.foreground.transform.localScale.x/2;
		animPosX_width = LoadingProgressBar.foreground.transform.localScale.x;
		animPosY_rw = rw.transform.localPosition.y;
		animPosY_light = light.transform.localPosition.y;
	}
	
	// Update is called once per frame
	void Update () {
		if(LoadingProgressBar.sliderValue <= 0.99f)
		{
			timing += Time.deltaTime;
			LoadingProgressBar.sliderValue = timing * 0.3f;
			float posX =(animPosX_left + LoadingProgressBar.sliderValue*animPosX_width);
			rw.transform.localPosition = new Vector3(posX+10,animPosY_rw,0);
			light.transform.localPosition = new Vector3(posX,animPosY_light,0);
		}
		else if (LoginMain.Instance.canLoadInterface)
		{
			rw.enabled = false;
			main.Instance.LoadLeveL(Level.Interface);
			// Clearing the flag stops the load being requested again on every following frame.
			LoginMain.Instance.canLoadInterface = false;
		}
	}
}
