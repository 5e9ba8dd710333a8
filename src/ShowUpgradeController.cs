/*
 * An empty component with no fields or behavior.
 */
using UnityEngine;
using LitJson;
public class ShowUpgradeController : MonoBehaviour
{

}
