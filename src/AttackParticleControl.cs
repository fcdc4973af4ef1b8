/*
 * One method shows and plays the freeze particles with their sound; the other plays a random step
 * clip here.
 */
using UnityEngine;

public class AttackParticleControl : MonoBehaviour
{
    public GameObject freezObject;
    public AudioClip[] stepSound;
    public AudioClip freezClip;
    public void ActiveFreezParticleSystem()
    {
        freezObject.SetActive(true);
        freezObject.GetComponent<ParticleSystem>().Play();
        AudioSource.PlayClipAtPoint(freezClip,transform.position);
    }
    public void StepSoundPlay()
    {
        // Int Random.Range excludes 5, so stepSound needs at least five clips.
        int num = Random.Range(0, 5);
        AudioSource.PlayClipAtPoint(stepSound[num], transform.position);
    }
}
