/*
 * Each frame, plays the door's open state when a Rod-tagged collider on the Rod layer is within
 * sphereRadius, drawn as a gizmo.
 */
using UnityEngine;

public class DoorAI : MonoBehaviour
{
    public float sphereRadius;
    private void Update()
    {
        // The shifted bit turns the layer index into a mask for the Rod layer alone.
        Collider[] cols = Physics.OverlapSphere(transform.position, sphereRadius, 1 << LayerMask.NameToLayer("Rod"));

        if (cols.Length != 0)
            {
            for (int i = 0; i < cols.Length; i++)
            {
                if (cols[i].tag.Equals("Rod"))
                {
                    gameObject.GetComponent<Animator>().Play("open");
                }
            }
        }
    }
    private void OnDrawGizmos()
    {


        Gizmos.DrawWireSphere(transform.position, sphereRadius);
    }
}
