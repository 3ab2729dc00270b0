/*
 * Each frame, pins this object's world rotation so inherited parent rotation is discarded.
 */
using UnityEngine;

public class SmokeEmitterScript : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        transform.rotation = Quaternion.LookRotation(Vector3.forward, Vector3.up);
        // Tilting -90 degrees about X turns local forward toward world up.
        transform.Rotate(new Vector3(-90, 0, 0));
    }
}
