/*
 * Moves this object straight toward TheTarget, at most 0.05 units each frame.
 */
using UnityEngine;
using UnityEngine.AI;

public class FollowTarget : MonoBehaviour
{
    public GameObject TheTarget;
    void Update()
    {
         transform.position = Vector3.MoveTowards(transform.position, TheTarget.transform.position, 0.05f);

    }

}
