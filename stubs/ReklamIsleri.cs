// Stand-in for the ad service on the ReklamPRF prefab: an interstitial shown is a screen line.
using UnityEngine;

public class ReklamIsleri : MonoBehaviour
{
    public static ReklamIsleri instance;

    void Awake()
    {
        instance = this;
    }

    public void ReklamGoster()
    {
        Debug.Log("interstitial ad shown");
    }
}
