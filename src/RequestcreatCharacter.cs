/*
 * Create-character button: it keeps the card id set by the screen's card selection. On click it
 * checks for a nonzero card and a non-empty trimmed name, then sends a create request and shows
 * the loading circle.
 */
using UnityEngine;

public class RequestcreatCharacter : MonoBehaviour {

    private uint selectid = 60303000;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void SetCardid(int id)
    {
        selectid = (uint)id;
    }

    void OnClick() {
        string name = this.transform.parent.GetComponent<CreateCharacterControler>().PetName;
        name = name.Trim();
        if (selectid == 0)
        {
            main.Instance.MessageBox("请先选择人物");
            return;
        }
        if (name == null || name == string.Empty) {
            main.Instance.MessageBox("昵称不能为空");
            return;
        }
        stUserRequestCreateCharacterCmd cmd = new stUserRequestCreateCharacterCmd();
        // The request carries the name as typed; the trimmed copy is used only for the empty
        // check.
        cmd.name = this.transform.parent.GetComponent<CreateCharacterControler>().PetName;
        cmd.selectCardid = this.selectid;
        NetworkManager.Instance.Send(cmd);
        main.Instance.LoadingCircle(true);
    }
}
