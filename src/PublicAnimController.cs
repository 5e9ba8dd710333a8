/*
 * Once started, tilts Card's X rotation down from 90 by 0.5 degrees and raises it one unit each
 * frame, then zeroes the rotation and stops.
 */
using UnityEngine;

public class PublicAnimController : MonoBehaviour
{
    public CardManager Card;
    bool StartCardAnim;
    float Timing;
    float CardRoX = 90F;
	// Use this for initialization
	void Start () 
    {
        StartCardAnim = true;
	}
	
	// Update is called once per frame
    void Update()
    {
        if (StartCardAnim)
        {
            // Past zero the read-back angle wraps, so -0.5 reads as 359.5, which ends the
            // animation.
            if (Card.transform.localEulerAngles.x > 90)
            {
                Card.transform.localEulerAngles = Vector3.zero;
                StartCardAnim = false;
            }
            else
            {
                CardRoX -= 0.5F;
                Card.transform.localEulerAngles = new Vector3(CardRoX,0,0);
                Card.transform.localPosition += new Vector3(0, 1, 0);
            }
        }
    }
}
