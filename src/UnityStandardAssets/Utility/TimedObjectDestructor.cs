/*
 * Destroys its own game object m_TimeOut seconds after waking, detaching children first if asked.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class TimedObjectDestructor : MonoBehaviour
    {
        [SerializeField]
        private float m_TimeOut = 1.0f;
        [SerializeField]
        private bool m_DetachChildren = false;

        private void Awake()
        {
            Invoke("DestroyNow", m_TimeOut);
        }

        private void DestroyNow()
        {
            if (m_DetachChildren)
            {
                // Detached children become root objects and outlive this one.
                transform.DetachChildren();
            }

            DestroyObject(gameObject);
        }
    }

}
