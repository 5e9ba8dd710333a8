/*
 * Every 0.2 seconds, compares the label's number with the last sampled value. It colors the label
 * red if the number dropped, green if it rose and white otherwise. Text that is not an unsigned
 * integer makes uint.Parse throw.
 */
using UnityEngine;

public class LabelBlink : MonoBehaviour {

	private UILabel ThisLabel;

	private uint Oldvalue;

	private float timing;
	// Use this for initialization
	void Start () {
		ThisLabel=this.GetComponent<UILabel>();
		if(!string.IsNullOrEmpty(ThisLabel.text))
		{
			Oldvalue=uint.Parse(ThisLabel.text);
		}
		else
		{
			ThisLabel.text="0";
			Oldvalue=uint.Parse(ThisLabel.text);
		}
	}
	
	// Update is called once per frame
	void Update () {
		timing+=Time.deltaTime;

		if(timing>0.2f)
		{
			timing=0;

			if(Oldvalue>uint.Parse(ThisLabel.text))
			{
				ThisLabel.color=Color.red;
			}
			else if(Oldvalue<uint.Parse(ThisLabel.text))
			{
				ThisLabel.color=Color.green;
			}
			else
			{
				ThisLabel.color=Color.white;
			}
			Oldvalue=uint.Parse(ThisLabel.text);
		}


	}

}
