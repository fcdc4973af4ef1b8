/*
 * A usable object that adds only an isOpen flag to InteractableBase.
 */
using UnityEngine;

public class SuoTips : InteractableBase
{
    public bool isOpen;
}
