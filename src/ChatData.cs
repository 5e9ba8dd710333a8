/*
 * Plain holder for one chat message; chatType is compared against ChatType values cast to byte.
 */
using UnityEngine;

public class ChatData
{
    public byte chatType;
    public uint chatTime;
    public string name;
    public uint head;
    public string toName;
    public string content;
}
