/*
 * When a Player-tagged collider enters, shows a reminder and activates the parent of the player's
 * joy object.
 */
using UnityEngine;

public class LuoDiTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag.Equals("Player"))
        {
            StartCoroutine(GameObject.Find("FPSController").GetComponent<PlayerController>().ShowRemindText("拾起发光地图并将它悬挂在车内"));
            GameObject.Find("FPSController").GetComponent<PlayerController>().joy.transform.parent.gameObject.SetActive(true);
        }
    }

}
