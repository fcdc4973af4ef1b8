/*
 * Open and Close set isOpen, play the open or close Animator state and play InteractableBase's
 * matching sound at the door.
 */
using UnityEngine;

public class DoorTips : InteractableBase
{
    public bool isOpen;

    public void Open()
    {
        isOpen = true;
        gameObject.GetComponent<Animator>().Play("open");
        AudioSource.PlayClipAtPoint(openSound, transform.position);
    }

    public void Close()
    {
        isOpen = false;
        gameObject.GetComponent<Animator>().Play("close");
        AudioSource.PlayClipAtPoint(closeSound, transform.position);
    }
}
