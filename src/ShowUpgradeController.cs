using UnityEngine;
using LitJson;
using U3D.ST;
/// <summary>
/// Has no members.
/// </summary>
public class ShowUpgradeController : MonoBehaviour
{

}
