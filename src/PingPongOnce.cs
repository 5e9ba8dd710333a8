/*
 * Tween-end callbacks: when this object's TweenPosition or TweenRotation ends away from its from
 * value it plays in reverse, position after 0.5 s; ending at from, the position tween is disabled
 * and rotation is left alone.
 */
using UnityEngine;

public class PingPongOnce : MonoBehaviour {


    public void PingPongEnd()
    {
        if (transform.localPosition == GetComponent<TweenPosition>().from)
        {
            GetComponent<TweenPosition>().enabled = false;
        }
        else
        {
            UnityTimer.Start(this, 0.5f, delegate()
            {
                GetComponent<TweenPosition>().Play(false);
            });
        }
    }
    public void RotationEnd()
    {
        if (transform.localEulerAngles == GetComponent<TweenRotation>().from)
        {
        }
        else
        {
            GetComponent<TweenRotation>().Play(false);
        }
    }
}
