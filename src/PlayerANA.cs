/*
 * Places the player at a random spot at scene start. The object turns to a random yaw between -30
 * and 30 degrees, and a child collider rises to a random height from 1 to 10. PlayerIE then
 * detaches the tagged player, and after a 0.1 second delay puts it 2 units above that child and
 * gives it the child's yaw.
 */
using UnityEngine;
using System.Collections;

public class PlayerANA : MonoBehaviour
{
    public Transform player;
    public Transform playerAltCLD;
    Vector2 yksArs;
    Vector2 yanArs;

    void Start()
    {

        yksArs = new Vector2(1, 10);
        yanArs = new Vector2(-30, 30);
        float rasSag, rasYuk;
        rasSag = Random.Range(yanArs.x, yanArs.y);
        rasYuk = Random.Range(yksArs.x, yksArs.y);
        transform.rotation = Quaternion.Euler(0, rasSag, 0);
        playerAltCLD.position = new Vector3(playerAltCLD.position.x, rasYuk, playerAltCLD.position.z);
        StartCoroutine("PlayerIE");


    }


    IEnumerator PlayerIE()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        player.parent = null;
        yield return new WaitForSeconds(.1f);
        player.position = new Vector3(playerAltCLD.position.x, playerAltCLD.position.y + 2, playerAltCLD.position.z);
        Vector3 rotAlt = playerAltCLD.rotation.eulerAngles;
        Vector3 rotPlay = player.rotation.eulerAngles;
        player.rotation = Quaternion.Euler(rotPlay.x, rotAlt.y, rotPlay.z);
    }
    void Update()
    {
    }

}
