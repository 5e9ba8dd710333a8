using UnityEngine;

/// <summary>
/// Draw card back button.
/// </summary>
public class DrawCardBackBtn : MonoBehaviour
{
    /// <summary>
    /// The is rechoose wardrum.
    /// </summary>
    [HideInInspector]
    public bool isRechooseWardrum;
	
    // Use this for initialization
    void Start()
    {
	
    }
	
    // Update is called once per frame
    void Update()
    {
	
    }

    void OnClick()
    {
        // Choosing a Wardrum rechoose keeps GoSceneType as Wardrum and hands control to FaneMain;
        // every other path loads Interface and then resets GoSceneType to Null.
        if (main.Instance.GoSceneType == SecondaryButton.Wardrum)
        {
            if (isRechooseWardrum)
            {
                FaneMain.Instance.RechooseWardrum(true);
            }
            else
            {
                main.Instance.LoadLeveL(Level.Interface);
                main.Instance.GoSceneType = SecondaryButton.Null;
            }
        }
        else
        {
            main.Instance.LoadLeveL(Level.Interface);
            main.Instance.GoSceneType = SecondaryButton.Null;
        }
    }
   
}
