/*
 * Registration screen: its properties read the account, password and repeat-password inputs and
 * write the three tip labels, each finding its child by name on every access. ResetRegistered
 * empties the three inputs.
 */
using UnityEngine;

public class RegisteredControler : LoginControlerBase
{

	// Use this for initialization
	void Start ()
    {


	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ResetRegistered() {
        // LoginMain.RegisterReturn calls this after a failed registration; it clears only the
        // inputs, so the tip set there stays visible.
        this.transform.FindChild("Count").GetComponent<UIInput>().text = string.Empty;
        this.transform.FindChild("PassWork").GetComponent<UIInput>().text = string.Empty;
        this.transform.FindChild("PassWorkDouble").GetComponent<UIInput>().text = string.Empty;
    }

    public string Count
    {
        get
        {
            return this.transform.FindChild("Count").GetComponent<UIInput>().text;
        }
    }

    public string PassWork
    {
        get
        {
            return this.transform.FindChild("PassWork").GetComponent<UIInput>().text;
        }
    }

    public string PassWorkDouble
    {
        get
        {
            return this.transform.FindChild("PassWorkDouble").GetComponent<UIInput>().text;
        }
    }

    /// <summary>
    /// Write-only; the property named CoutTip writes to the child named CountTip.
    /// </summary>
    public string CoutTip
    {
        set
        {
            this.transform.FindChild("CountTip").GetComponent<UILabel>().text = value;
        }
    }

    public string PassWorkTip
    {
        set
        {
            this.transform.FindChild("PassWorkTip").GetComponent<UILabel>().text = value;
        }
    }

    public string PassWorkDoubleTip
    {
        set
        {
            this.transform.FindChild("PassWorkDoubleTip").GetComponent<UILabel>().text = value;
        }
    }
}
