/*
 * Copies the target's position onto this object every frame: the world position, or localPosition
 * when bLocal is set. Rotation and scale are left alone, and nothing happens while tfTarget is
 * null.
 */
using SLua;
using UnityEngine;

[CustomLuaClass]
public class FollowMono : MonoBehaviour
{
    public Transform tfTarget = null;
    public bool bLocal = false;
    // Update is called once per frame
    void Update()
    {
        if (tfTarget == null)
        {
            return;
        }
        if (bLocal)
        {
            this.transform.localPosition = tfTarget.localPosition;
        }
        else
        {
            this.transform.position = tfTarget.position;
        }
    }
}
