using UnityEngine;

/// <summary>
/// 聊天列表: stacks the chat lines from the top down, each one as high as its text, in child
/// order (ChatControler fills the lines by child index).
/// </summary>
public class ChatItemGrid : MonoBehaviour
{
    //两条聊天之间的间距
    public float spacing = 10f;

    public void Reposition()
    {
        float y = 0f;
        for (int i = 0; i < transform.GetChildCount(); i++)
        {
            Transform child = transform.GetChild(i);
            child.localPosition = new Vector3(child.localPosition.x, y, child.localPosition.z);
            ChatItem item = child.GetComponent<ChatItem>();
            if (item != null)
            {
                y -= item.GetTextSize().y + spacing;
            }
        }
    }
}
