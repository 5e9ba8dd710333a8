// Stand-in for the platform SDK: the Android channel's callback receiver. No SDK calls back, so it has no members.
using UnityEngine;

public class XMCallbackMessage : MonoBehaviour
{
}
