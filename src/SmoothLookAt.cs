using UnityEngine;

/// <summary>
/// The camera's script: each frame it turns the camera to face the target, when there is one.
/// </summary>
public class SmoothLookAt : MonoBehaviour
{
    public Transform target;

    void LateUpdate()
    {
        if (target != null)
        {
            transform.LookAt(target);
        }
    }
}
