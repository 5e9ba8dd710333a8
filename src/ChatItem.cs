/*
 * One chat line: SetChatData fills the text, name and head icon.
 */
using UnityEngine;
using LitJson;

public class ChatItem : MonoBehaviour
{
    private ChatData chatData;

    public UILabel textLabel;
    public UISprite headicon;
    public UILabel playername;

    public Vector2 fontSize = new Vector2(31f, 31f);
    public float offerSet = 10f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public Vector2 GetTextSize()
    {
        // Scales the label's relative size by fontSize and takes offerSet off the height; e.g.
        // relative size (10, 2) gives (310, 52) with the defaults.
        return new Vector2(textLabel.relativeSize.x * fontSize.x, textLabel.relativeSize.y * fontSize.y - offerSet);
    }

    public void SetChatData(ChatData data)
    {
        chatData = data;
        textLabel.text = data.content;
        playername.text = chatData.name;
        main.Instance.SetHeadIcon(headicon, chatData.head);
    }
}
