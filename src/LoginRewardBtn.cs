/*
 * Runs the login-reward draw: a click sends the take-reward request and starts moving the frame
 * sprite among nine cells. It jumps every 0.1 s in one-second rounds until
 * LoginRewardManager.RewardRetrun sets the static isEnd, then slows down and finally calls
 * RewardEnd, which parks the frame on the box the server picked.
 */
using UnityEngine;

public class LoginRewardBtn : MonoBehaviour
{
    public LoginRewardManager Manager;
    public UISprite kuang;
    private bool isDrawing = false;
    private double currentTime = 0;
    private double lastTime = 0;
    private double intervalTime = 0.1;
    private bool firstFlag = true;
    private bool fastOrSlow = true;
    private bool resetFlag = false;
    /// <summary>
    /// Static so the manager can end the fast phase without holding a reference to this button.
    /// </summary>
    public static bool isEnd = false;
    /// <summary>
    /// Nine frame positions on a three-by-three grid, x at -130, 5 or 140 and y at 144, 0 or -144;
    /// Random.Range(0, 9) picks one of them.
    /// </summary>
    private int[,] site = new int[,] { { -130, 144 }, { 5, 144 }, { 140, 144 }, { 140, 0 }, { 5, 0 },
		                               { -130,0 }, { -130,-144 }, {5,-144 }, { 140,-144 }};
    private static LoginRewardBtn s_Instance;
    public static LoginRewardBtn Instance
    {
        get
        {
            return LoginRewardBtn.s_Instance;
        }
    }


    void Start()
    {
    }
    void Update()
    {
        if (isDrawing == true)
        {
            currentTime += Time.deltaTime;
            if (firstFlag == true)
            {
                if (currentTime < 1 && currentTime - lastTime >= intervalTime)
                {
                    int temp = Random.Range(0, 9);
                    kuang.transform.localPosition = new Vector3(site[temp, 0], site[temp, 1], 0);
                    lastTime = currentTime;
                }
                if (currentTime > 0.9)
                {
                    firstFlag = false;
                    resetTime();
                }
            }
            else
            {
                // Once isEnd is set the slow phase runs; it restarts the clock only if resetFlag
                // is still false, and any finished fast round has already set it to true.
                fastOrSlow = isEnd == false ? true : false;
                if (fastOrSlow == true)
                {
                    if (currentTime < 1 && currentTime - lastTime >= intervalTime)
                    {
                        int temp = Random.Range(0, 9);
                        kuang.transform.localPosition = new Vector3(site[temp, 0], site[temp, 1], 0);
                        lastTime = currentTime;
                    }

                    if (currentTime > 0.9)
                    {
                        resetTime();
                        resetFlag = true;
                    }
                }
                else
                {
                    if (resetFlag == false)
                    {
                        resetTime();
                        resetFlag = true;
                    }

                    if (currentTime < 1.5 && currentTime - lastTime >= intervalTime)
                    {
                        int temp = Random.Range(0, 9);
                        kuang.transform.localPosition = new Vector3(site[temp, 0], site[temp, 1], 0);
                        lastTime = currentTime;
                        // Each jump lengthens the wait by 0.1 s, so from a fresh clock jumps fall
                        // at about 0.1, 0.3, 0.6 and 1.0 s; the next would need 1.5 s, past the
                        // limit, and the run ends after 1.4 s.
                        intervalTime += 1.0 / 10;
                    }
                    if (currentTime > 1.4)
                    {
                        isDrawing = false;
                        Manager.RewardEnd();
                        resetTime();
                        fastOrSlow = true;
                    }
                }

            }
        }
    }

    void OnClick()
    {
        // The animation starts at once while the server's answer is awaited; the loading circle
        // stays up until RewardRetrun hides it.
        isDrawing = true;
        //发请求
        stUserTakeLoginRewardCmd cmd = new stUserTakeLoginRewardCmd();
        NetworkManager.Instance.Send(cmd);
        main.Instance.LoadingCircle(true);
    }

    void resetTime()
    {
        currentTime = 0;
        lastTime = 0;
        intervalTime = 0.1;
    }
}
