/*
 * Reads the delta of the current UI touch once in Start into a local value, and FixedUpdate is
 * empty.
 */
using UnityEngine;

public class SilPos : MonoBehaviour
{

    void Start()
    {
        Vector2 gelen = UICamera.currentTouch.delta;
    }
    void FixedUpdate()
    {

    }
}
