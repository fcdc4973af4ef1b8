/*
 * Open and Close set isOpen, play InteractableBase's open or close sound, then the matching
 * Animator state of the drawer.
 */
using UnityEngine;

public class DrawerTips : InteractableBase
{
    public bool isOpen;
    public void Open()
    {
        isOpen = true;
        AudioSource.PlayClipAtPoint(openSound, transform.position);
        gameObject.GetComponent<Animator>().Play("open");
    }

    public void Close()
    {
        isOpen = false;
     
        AudioSource.PlayClipAtPoint(closeSound, transform.position);
        gameObject.GetComponent<Animator>().Play("close");
    }
}
