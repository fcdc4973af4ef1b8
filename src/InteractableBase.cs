using UnityEngine;

/// <summary>
/// Every object the player can use carries one of these. PlayerController shows iconSprite on the
/// tap button and crossHairTxt at the cross-hair for whatever its ray hits. The *Tips subclasses
/// play openSound and closeSound.
/// </summary>
public class InteractableBase : MonoBehaviour
{
    public Sprite iconSprite;
    public string crossHairTxt;
    public AudioClip openSound;
    public AudioClip closeSound;

    /// <summary>
    /// A copy of item goes under itempos with its BoxCollider off, so the ray does not hit it. Then
    /// this pickup is destroyed.
    /// </summary>
    protected void PickUp(GameObject item)
    {
        AudioSource.PlayClipAtPoint(openSound, transform.position);
        GameObject obj = Instantiate(item, GameObject.Find("itempos").transform);
        obj.GetComponent<BoxCollider>().enabled = false;
        Destroy(gameObject);
    }
}
