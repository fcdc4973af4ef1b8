/*
 * Hide turns off rodObj and this object, shows mapObj, plays its first child's particles and plays
 * close on iceAni; Scream plays the scream clip.
 */
using UnityEngine;

public class PangziAniCtrl : MonoBehaviour
{
    public GameObject rodObj, mapObj;
    public Animator iceAni;
    public AudioClip scream;
    public void Hide()
    {
        rodObj.SetActive(false);
        gameObject.SetActive(false);
        mapObj.SetActive(true);
        mapObj.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
        iceAni.Play("close");
    }

    public void Scream()
    {
        AudioSource.PlayClipAtPoint(scream, transform.position);
    }
}
