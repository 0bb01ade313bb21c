/*
 * Spins the object about its local up axis at Speed degrees per second, independent of frame rate.
 */
using UnityEngine;

public class rotator : MonoBehaviour {

    public float Speed;


    void Update () {
        transform.Rotate (Vector3.up * Speed * Time.deltaTime);
	}
}
