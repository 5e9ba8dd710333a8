using UnityEngine;

/// <summary>
/// Holds the labels for buy counts and strength gains. No script shown here writes to them.
/// </summary>
public class StrengthController : MonoBehaviour {

    public UILabel buyTimes;
    public UILabel bigTimes;
    public UILabel littleTimes;
    public UILabel allTimes;
    public UILabel buyAddStrength;
    public UILabel bigAddStrength;
    public UILabel littleAddStrength;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
