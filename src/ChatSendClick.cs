using UnityEngine;

public class ChatSendClick : MonoBehaviour
{
	/// <summary>
	/// Chat input field; its selection state decides whether Enter reopens it.
	/// </summary>
	public UIInput input;
	
	/// <summary>
	/// Enter just after a submit is swallowed once, so submitting does not immediately reselect the
	/// input.
	/// </summary>
	void Update ()
	{
        if (Input.GetKeyUp(KeyCode.Return))
        {
            // It's annoying that by default the enter key brings the input up again, so we ignore it
            if (!this.mIgnoreNextEnter && !input.selected) input.selected = true;
            this.mIgnoreNextEnter = false;
        }
	}

	/// <summary>
	/// Empty or null text sends nothing; the controller is looked up two levels up the hierarchy.
	/// </summary>
	void OnClick ()
	{
        if (input.text == null || input.text == string.Empty)
        {
            return;
        }
        
        transform.parent.parent.GetComponent<ChatControler>().SendMessage();
	}
	
	/// <summary>
	/// Always sets the ignore flag, even when nothing was sent, so the next Enter release is
	/// skipped.
	/// </summary>
	void OnSubmit ()
	{
        if (input.text != null && input.text != string.Empty)
        {
            transform.parent.GetComponent<ChatControler>().SendMessage();
        }
		
        this.mIgnoreNextEnter = true;
	}
	#region member variable
	private bool mIgnoreNextEnter = false;
	#endregion
}
