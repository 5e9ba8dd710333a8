// Stand-in for the platform SDK: the iOS channel connector. No SDK is present, so nothing signs in and nothing is bought.
using UnityEngine;

public class IosSDKConector : MonoBehaviour
{
    public static void Init()
    {
        Debug.Log("IosSDKConector.Init: no platform SDK in this build");
    }

    // Sign-in is refused: no account comes back, so the game is never told of one.
    public static void Login()
    {
        Debug.Log("IosSDKConector.Login: sign-in refused, no platform SDK");
    }

    public static void Logout()
    {
        Debug.Log("IosSDKConector.Logout: nobody is signed in");
    }

    // Billing answers unpaid: nothing is bought and the game is not told of a purchase.
    public static void Pay(RechargeItem item)
    {
        Debug.Log("IosSDKConector.Pay: unpaid, no platform billing");
    }

    public static void EnterUserCenter()
    {
        Debug.Log("IosSDKConector.EnterUserCenter: no platform SDK in this build");
    }
}
