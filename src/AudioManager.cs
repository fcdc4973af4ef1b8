/*
 * Holds the home, park and coffee clips that CanvasManager assigns to this object's AudioSource.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioClip homeClip;
    public AudioClip parkClip;
    public AudioClip coffeeClip;
}
