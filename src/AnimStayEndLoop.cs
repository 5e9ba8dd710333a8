using UnityEngine;

public class AnimStayEndLoop : MonoBehaviour
{
    public float StayTime;
    private float Timing;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Timing += Time.deltaTime;
        // Replays the FrameAnimation on this object every StayTime seconds; time beyond StayTime
        // is dropped on reset.
        if (Timing > StayTime)
        {
            GetComponent<FrameAnimation>().PlayAgain();
            Timing = 0;
        }
    }
}
