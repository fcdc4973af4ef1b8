/*
 * Out moves Player to outPos, then enables its CharacterController again.
 */
using UnityEngine;

public class GouWoTips : InteractableBase
{
    public Transform inPos, outPos;
    public GameObject Player;

    public void Out()
    {
        Player.transform.position = outPos.position;
        Player.GetComponent<CharacterController>().enabled = true;
    }
}
