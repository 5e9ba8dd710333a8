/*
 * Every three seconds of frame time, runs a shake that flips the object's Z rotation between 5 and
 * -5 degrees six times, 0.05 s apart, then sets it back to 0.
 */
using UnityEngine;
using System.Collections;

public class RockSprite : MonoBehaviour {

    private float timing;

    void Update()
    {
        timing += Time.deltaTime;
        if(timing>3)
        {
            StartCoroutine(Rock());
            // The shake lasts about 0.3 s, well inside the 3 s gap, so two shakes do not overlap.
            timing = 0;
        }
    }

    IEnumerator Rock()
    {
        {
            transform.localEulerAngles = new Vector3(0, 0, 5);
            yield return new WaitForSeconds(0.05F);
            transform.localEulerAngles = new Vector3(0, 0, -5);
            yield return new WaitForSeconds(0.05F);
            transform.localEulerAngles = new Vector3(0, 0, 5);
            yield return new WaitForSeconds(0.05F);
            transform.localEulerAngles = new Vector3(0, 0, -5);
            yield return new WaitForSeconds(0.05F);
            transform.localEulerAngles = new Vector3(0, 0, 5);
            yield return new WaitForSeconds(0.05F);
            transform.localEulerAngles = new Vector3(0, 0, -5);
            yield return new WaitForSeconds(0.05F);
            transform.localEulerAngles = new Vector3(0, 0, 0);
        }
    }
}
