/*
 * Open hands youTongObj to PickUp, which carries a copy and removes this object.
 */
using UnityEngine;

public class YouTongTips : InteractableBase
{
    public GameObject youTongObj;
    public void Open()
    {
        PickUp(youTongObj);
    }
}
