/*
 * Destroys its own GameObject when PlayEnd is called after an action finishes.
 */
using UnityEngine;

public class TweenOnce : MonoBehaviour 
{

	//动作结束后销毁自身
	public void PlayEnd()
	{
        Destroy(this.gameObject);
	}
}
