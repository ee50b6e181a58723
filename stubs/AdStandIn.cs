// Stand-in for the ad service, which is not rebuilt here: GameController sends "call_uad" to the ad
// target when a round ends in game over, and this says that an interstitial ad was asked for.
using System;
using UnityEngine;

public class AdStandIn : MonoBehaviour
{
    public virtual void call_uad()
    {
        Console.WriteLine("[ad] an interstitial ad was asked for");
    }
}
