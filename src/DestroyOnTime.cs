using UnityEngine;

/// <summary>
/// 时间到销毁的脚本 
/// </summary>
public class DestroyOnTime : MonoBehaviour 
{

    /// <summary>
    /// This field hides UnityEngine.Time inside the class.
    /// </summary>
    public float Time;


    // Use this for initialization
    void Start ()
    {
		// Destroys the whole GameObject, not only this component, when the timer fires.
		UnityTimer.Start(this, Time,()=> { Destroy(gameObject); return; });
	}	
}
