using UnityEngine;

/// <summary>
/// Drop panel of the map screen (MapMain.DropManager); no script calls into it.
/// </summary>
public class DropMain : MonoBehaviour
{
}
