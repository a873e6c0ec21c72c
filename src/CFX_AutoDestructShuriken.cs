/*
 * Destroys its game object one second after each enable, through a coroutine started in OnEnable.
 */
using System.Collections;
using UnityEngine;

public class CFX_AutoDestructShuriken : MonoBehaviour
{
    void OnEnable()
    {
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive ()
    {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }
}
