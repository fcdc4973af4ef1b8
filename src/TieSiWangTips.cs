using UnityEngine;

public class TieSiWangTips : InteractableBase
{
    /// <summary>
    /// The wire fence is cut away.
    /// </summary>
    public void Open()
    {
        AudioSource.PlayClipAtPoint(openSound, transform.position);
        Destroy(gameObject);
    }
}
