/*
 * Open marks the map taken, spawns the enemy through ActRod, places a map copy under itempos with
 * its collider off and destroys this object.
 */
using UnityEngine;

public class MapTips : InteractableBase
{
    public bool isOpen;
    public GameObject rodObject;
    public Transform startPos;
    public GameObject mapObject;
    public void Open()
    {
        isOpen = true;
        AudioSource.PlayClipAtPoint(openSound, transform.position);
        ActRod();
        GameObject obj= Instantiate(mapObject, GameObject.Find("itempos").transform);
        obj.GetComponent<BoxCollider>().enabled = false;
        Destroy(gameObject);

    }

    /// <summary>
    /// Puts rodObject at startPos with its rotation, then enables EnemySight and the NavMeshAgent
    /// so the enemy starts from there.
    /// </summary>
    public void ActRod()
    {

        rodObject.SetActive(true);
        rodObject.transform.position = startPos.position;
        rodObject.transform.rotation = startPos.rotation;
        rodObject.GetComponent<EnemySight>().enabled = true;
        rodObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;

    }
}
