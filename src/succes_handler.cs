/*
 * Tells each direct child's Succes_display to run Check, refreshing every shown achievement in one
 * call.
 */
using UnityEngine;

public class succes_handler : MonoBehaviour {

    public void SuccesRefresh()
    {
        foreach (Transform objectsTransform in transform) 
        {
            objectsTransform.GetComponent<Succes_display>().Check();
        }
    }
}
