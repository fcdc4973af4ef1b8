/*
 * Holds an isOpen flag and an Open method with an empty body.
 */
using UnityEngine;

public class CoffeeClothTips : MonoBehaviour
{
    public bool isOpen;
  
    public void Open()
    {

    }

}
