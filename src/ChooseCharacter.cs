using UnityEngine;

public class ChooseCharacter : MonoBehaviour
{
    public CreateCharacterControler Controller;
    public int index;

	/// <summary>
	/// The card id passed on when this character is chosen.
	/// </summary>
	public int cardid;//女主的卡牌编号

    public enum CharacterType
    {
        type1 = 0,
        type2,
        type3,
        type4
    }

    public ChooseCharacter()
    {
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        Controller.SetButtonChoose(this.transform, cardid);
    }
}
