/*
 * Each frame, places this object at camera_tf's world position; it does nothing while camera_tf is
 * null.
 */
using UnityEngine;

public class FollowToSceneCamera : MonoBehaviour
{
    public Transform camera_tf;

    void Update()
    {
        if (camera_tf == null)
        {
            return;
        }
        this.transform.position = camera_tf.position;
    }
}
