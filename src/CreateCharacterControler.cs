/*
 * Drives the character-creation screen: it prefills the name input with a random name from
 * LoginMain and reads the name and invite-code inputs through properties. When a card is chosen,
 * it moves the highlight onto that card and hands the card id to the create button.
 */
using UnityEngine;

public class CreateCharacterControler : LoginControlerBase
{
    public UISprite[] SelectCard = null;

    public RequestcreatCharacter CreatButton;
    public Transform SelectAnimation;
	// Use this for initialization
	void Start ()
    {
        ChangeName();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ChangeName()
    {
        string PetName_ = LoginMain.Instance.GetRandomName();
        PetName = PetName_;
    }

    public string PetName
    {
        get
        {
            // Finds the child named PetName on every access, so that child and its UIInput must
            // exist under this object.
            return this.transform.FindChild("PetName").GetComponent<UIInput>().text;
        }
        set
        {
            this.transform.FindChild("PetName").GetComponent<UIInput>().text = value;
        }
    }

    public string InviteCode
    {
        get
        {
            return this.transform.FindChild("InviteCode").GetComponent<UIInput>().text;
        }
    }

    public void SetButtonChoose(Transform tf,int id)
    {
        if (!SelectAnimation.gameObject.activeSelf)
        {
            SelectAnimation.gameObject.SetActive(true);
        }
        SelectAnimation.localPosition = tf.localPosition;
        SelectAnimation.localScale = new Vector3(1f, 1f, 1f);
        CreatButton.SetCardid(id);
    }

}
