using UnityEngine;

public class UseRopeTips : InteractableBase
{
    /// <summary>
    /// Set by PlayerController after HangRope, so the next tap climbs through the window.
    /// </summary>
    public bool isHang;
    public GameObject hangRope;
    public void HangRope()
    {
        AudioSource.PlayClipAtPoint(openSound, transform.position);
        hangRope.SetActive(true);
    }
}
