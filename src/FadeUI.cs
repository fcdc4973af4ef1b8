/*
 * A private Des method deactivates this object.
 */
using UnityEngine;

public class FadeUI : MonoBehaviour
{
   private void Des()
    {
        gameObject.SetActive(false);
    }
}
