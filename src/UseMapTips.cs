using UnityEngine;

/// <summary>
/// Sits on the car's map box (tag MapBox) and on the park car (tag CarMap, which only opens the map).
/// </summary>
public class UseMapTips : InteractableBase
{
    public bool isOpen;
    public GameObject carMap;
    /// <summary>
    /// The carried map, the only object left tagged Map once the pickup is gone, is placed in the car.
    /// </summary>
    public void Open()
    {
        isOpen = true;
        AudioSource.PlayClipAtPoint(openSound, transform.position);
        Destroy(GameObject.FindGameObjectWithTag("Map"));
        carMap.SetActive(true);
    }

    public void OpenMapUI()
    {
        GameObject.Find("Canvas").GetComponent<CanvasManager>().MapUI.SetActive(true);
    }
}
