// Stand-in for the platform SDK: the Android channel proxy. No SDK is present, so nothing signs in and nothing is bought.
using UnityEngine;

public class XMGameProxy
{
    public static void InitAndroid()
    {
        Debug.Log("XMGameProxy.InitAndroid: no platform SDK in this build");
    }

    // Sign-in is refused: no account comes back, so the game is never told of one.
    public static void Login()
    {
        Debug.Log("XMGameProxy.Login: sign-in refused, no platform SDK");
    }

    public static void Logout()
    {
        Debug.Log("XMGameProxy.Logout: nobody is signed in");
    }

    // Billing answers unpaid: nothing is bought and the game is not told of a purchase.
    public static void Pay(RechargeItem item)
    {
        Debug.Log("XMGameProxy.Pay: unpaid, no platform billing");
    }

    public static void IpayPay(RechargeItem item)
    {
        Debug.Log("XMGameProxy.IpayPay: unpaid, no platform billing");
    }
}
