/*
 * A private ShowRemind starts the player's reminder coroutine with a fixed message.
 */
using UnityEngine;

public class icecreamwindowanictrl : MonoBehaviour
{
    void ShowRemind()
    {
        StartCoroutine(GameObject.Find("FPSController").GetComponent<PlayerController>().ShowRemindText("快想办法去解救你的邻居"));
    }
}
