/*
 * Open hands qianZiObj to InteractableBase.PickUp, which carries a copy and removes this object.
 */
using UnityEngine;

public class QianZiTips : InteractableBase
{
    public GameObject qianZiObj;
    public void Open()
    {
        PickUp(qianZiObj);
    }
}
