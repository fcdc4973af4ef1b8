/*
 * ChangePlayerPos puts the parent one unit left of this object's x, with the parent's
 * CharacterController off during the move.
 */
using UnityEngine;

public class AnimationControlPlayer : MonoBehaviour
{
    public void ChangePlayerPos()
    {
        transform.parent.gameObject.GetComponent<CharacterController>().enabled = false;
        transform.parent.position = new Vector3(transform.position.x-1,transform.position.y,transform.position.z);
        transform.parent.gameObject.GetComponent<CharacterController>().enabled = true;
    }
}
