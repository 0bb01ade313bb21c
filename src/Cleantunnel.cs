/*
 * The object's own name picks what it does when it touches the collider named "Bound_": "Delete"
 * removes its parent, and "Pop" spawns TunnelP at its first child.
 */
using UnityEngine;

public class Cleantunnel : MonoBehaviour
{
    public GameObject TunnelP;
    private void OnTriggerEnter(Collider other)
    {
        if(other.name== "Bound_")
        {
            if (name == "Delete")
            {
                Destroy(transform.parent.gameObject);
            }
            if (name == "Pop")
            {
                Debug.Log("POP");
                GameObject tunnel = Instantiate(TunnelP,transform.GetChild(0).transform.position,transform.GetChild(0).transform.rotation);
                tunnel.transform.SetParent(transform.root);
                // This sets the spawned tunnel's rotation back to identity, so only the child's
                // position carries over.
                tunnel.transform.rotation = Quaternion.Euler(0, 0, 0);
            }
        }
    }
}
