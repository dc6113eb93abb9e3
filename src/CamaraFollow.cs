/*
 * After each frame's updates, moves this object to the position of the Player-tagged object, which
 * is found once at start.
 */
using UnityEngine;

public class CamaraFollow : MonoBehaviour
{
     
    private GameObject player;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        print(player.ToString());
    }

    void LateUpdate()
    {
        this.transform.position =  player.transform.position;
    }
}
