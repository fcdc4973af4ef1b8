/*
 * Open plays the open sound, spawns keyObj under itempos with its BoxCollider off, then destroys
 * this object.
 */
using UnityEngine;

public class FinalKeyTips : InteractableBase
{
    public GameObject keyObj;
    public void Open()
    {
        AudioSource.PlayClipAtPoint(openSound,transform.position);
       GameObject obj= Instantiate(keyObj, GameObject.Find("itempos").transform);
        obj.GetComponent<BoxCollider>().enabled = false;
        Destroy(gameObject);

    }
}
