/*
 * Keeps the object's children inactive for delayTime seconds after it wakes, then activates all of
 * them. A delayTime of zero or less activates them immediately.
 */
using UnityEngine;

public class DelayToShowChildren : MonoBehaviour
{
    public float delayTime;

    void Awake()
    {
        if (delayTime > 0)
        {
            ToHideChildren();
            // Invoke finds the method by its name, so renaming ToShowChildren stops the delayed
            // call.
            Invoke("ToShowChildren", delayTime);
        }
        else
            ToShowChildren();

    }
    
    void ToShowChildren()
    {
        for (int i=0;i< transform.childCount;i++)
        {
            transform.GetChild(i).gameObject.SetActive(true);
        }
    }

    public void ToHideChildren()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
