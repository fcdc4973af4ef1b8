/*
 * Des hides this object by deactivating its GameObject.
 */
using UnityEngine;

public class DesTxt : MonoBehaviour
{
    public void Des()
    {
        gameObject.SetActive(false);
    }
}
