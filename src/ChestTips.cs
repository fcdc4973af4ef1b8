/*
 * Open plays the ChestAnim clip on this object's Animation component.
 */
using UnityEngine;

public class ChestTips : InteractableBase
{
    public void Open()
    { 
        gameObject.GetComponent<Animation>().Play("ChestAnim");

    }
}
