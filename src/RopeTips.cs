using UnityEngine;

public class RopeTips : InteractableBase
{
    public bool isOpen;
    /// <summary>
    /// The carried rope. It must be tagged Rope, so PlayerController can find and destroy it once
    /// the rope is hung.
    /// </summary>
    public GameObject ropeObj;
    public void Open()
    {
        isOpen = true;
        PickUp(ropeObj);
    }
}
