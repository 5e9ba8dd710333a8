/*
 * On click, destroys this object's grandparent, then unloads unused resource assets.
 */
using UnityEngine;

public class AnimButtonRetrun : MonoBehaviour
{
    void OnClick()
    {
        Destroy(transform.parent.parent.gameObject);
        Resources.UnloadUnusedAssets();
    }
}
