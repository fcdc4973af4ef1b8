/*
 * Open plays the open sound, swaps closeLight for openLight and plays open on doorAni; Lock only
 * plays the close sound.
 */
using UnityEngine;

public class IDCardMecTips : InteractableBase
{
    public bool isOpen;
    public GameObject openLight, closeLight;
    public Animator doorAni;
    public void Open()
    {
        AudioSource.PlayClipAtPoint(openSound, transform.position);
        openLight.SetActive(true);
        closeLight.SetActive(false);
        doorAni.Play("open");

    }
    public void Lock()
    {
        AudioSource.PlayClipAtPoint(closeSound, transform.position);
    }
}
