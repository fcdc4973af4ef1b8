/*
 * Open plays the open sound, spawns a park key under itempos with its BoxCollider off, then
 * destroys this object.
 */
using UnityEngine;

public class ClothTips : InteractableBase
{
    public GameObject parkKeyObj;
    public void Open()
    {
        AudioSource.PlayClipAtPoint(openSound, transform.position);
       GameObject obj= Instantiate(parkKeyObj, GameObject.Find("itempos").transform);
        obj.GetComponent<BoxCollider>().enabled = false;
        Destroy(gameObject);
    
    }

}
