/*
 * Randomly reorders the ck array in place before the tower info is set up, unless its first
 * element is zero. The message object itself is changed, so InitTowerInfo receives the shuffled
 * array.
 */
using System;
using UnityEngine;

public class UserReturnYqdqInfoHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnYqdqInfoCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnYqdqInfoCmd message = (stUserReturnYqdqInfoCmd)param;

        // Reading index 0 requires ck to hold at least one element; an empty array throws here.
        if (message.ck[0] != 0)
        {
            System.Random rd = new System.Random();
            int randomValue = 0;
            uint tempValue = 0;
            for (int k = 0; k < message.ck.Length; k++)
            {
                // Each position k is swapped with a random index from 0 to Length minus 1, and the
                // swap is skipped when the two are equal.
                randomValue = rd.Next(0, message.ck.Length);
                if (randomValue != k)
                {
                    tempValue = message.ck[k];
                    message.ck[k] = message.ck[randomValue];
                    message.ck[randomValue] = tempValue;
                }
            }
        }    
        MapMain.Instance.InitTowerInfo(message);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
