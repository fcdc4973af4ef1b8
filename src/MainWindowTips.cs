/*
 * Open sets isOpen and plays the window's open state and sound. ActiveWindowTrigger plays a
 * scripted scene: music, hangObject, a fade, the animation camera, and attack animations on rodAni
 * and pangziAni. HideUIAndCamera then fades again and turns the camera off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainWindowTips : InteractableBase
{
    public bool isOpen;
    public GameObject aniCamera, hangObject,UIFade;
    public Animator rodAni,pangziAni;
    public AudioSource audio;
    public void Open()
    {

        isOpen = true;
        AudioSource.PlayClipAtPoint(openSound, transform.position);
        gameObject.GetComponent<Animator>().Play("open");
     


    }

    public void ActiveWindowTrigger()
    {
        audio.Play();
        hangObject.SetActive(true);
        UIFade.SetActive(true);
        UIFade.GetComponent<Animator>().Play("UIFade");
        aniCamera.SetActive(true);
        rodAni.Play("attack");
        pangziAni.Play("beattack");
        StartCoroutine(HideUIAndCamera());
    }

    IEnumerator HideUIAndCamera()
    {
        // The animation camera stays on for 4 seconds.
        yield return new WaitForSeconds(4);
        UIFade.SetActive(true);
        UIFade.GetComponent<Animator>().Play("UIFade");
        aniCamera.SetActive(false);
    }
}
