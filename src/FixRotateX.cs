/*
 * Resets world rotation to identity every frame, cancelling any rotation inherited from parents.
 */
using UnityEngine;

public class FixRotateX : MonoBehaviour {

    void Update()
    {
        transform.rotation = Quaternion.identity;
    }
}
