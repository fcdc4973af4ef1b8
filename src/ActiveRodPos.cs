/*
 * Declares an empty public ActiveRod method that does nothing when called.
 */
using UnityEngine;

public class ActiveRodPos : MonoBehaviour
{
    public void ActiveRod()
    {
    }
}
