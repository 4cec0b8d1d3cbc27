/*
 * Recycles instances of one prefab: Spawn reuses the most recently removed instance or
 * instantiates a new one, and Remove deactivates an instance and stacks it for reuse. Each new
 * instance carries a PoolMember pointing back to this pool so it can return itself. Stacked
 * instances destroyed elsewhere are popped and discarded until a live one is found or the stack
 * empties.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Talteno.Pooling
{
    public class Pool
    {
        private GameObject m_poolObject;
        private Transform m_objectsHolder;
        private Stack<GameObject> m_poolStack = new Stack<GameObject>();
        /// <summary>
        /// Holds every instance created, whether active or stacked.
        /// </summary>
        List<GameObject> allObjectsList = new List<GameObject>();

        public Pool(GameObject poolObject, Transform parentTransform = null)
        {
            m_objectsHolder = parentTransform;
            m_poolObject = poolObject;
        }

        public T Spawn<T>(bool localSpace = false) where T : Component
        {
            return Spawn<T>(Vector3.zero, localSpace);
        }

        public T Spawn<T>(Vector3 position, bool localSpace = false) where T : Component
        {
            return Spawn<T>(position, Quaternion.identity, localSpace);
        }

        public T Spawn<T>(Vector3 position, Quaternion rotation, bool localSpace = false) where T : Component
        {
            GameObject go = null;
            // Unity's overloaded null check treats a destroyed object as null, so the loop pops or
            // instantiates again.
            do
            {
                if (m_poolStack.Count == 0)
                {
                    if (m_objectsHolder == null)
                    {
                        go = GameObject.Instantiate(m_poolObject);
                    }
                    else
                    {
                        go = GameObject.Instantiate(m_poolObject, m_objectsHolder);
                    }

                    allObjectsList.Add(go);
                    PoolMember member = go.GetComponent<PoolMember>();
                    if (member != null)
                    {
                        // A PoolMember already on the prefab is reused rather than added twice.
                        member.pool = this;
                    }
                    else
                    {
                        go.gameObject.AddComponent<PoolMember>().pool = this;
                    }
                }
                else
                {
                    go = m_poolStack.Pop();
                }

            } while (go == null);//koristi se za slucaj da se skriptama cisti scena 

            if (localSpace)
            {
                go.transform.localPosition = position;
                go.transform.localRotation = rotation;
            }
            else
            {
                go.transform.position = position;
                go.transform.rotation = rotation;
            }

            go.gameObject.SetActive(true);
            // Yields null if the prefab lacks a T component, though the object is already active.
            return go.GetComponent<T>();
        }


        public void Remove(GameObject go)
        {
            go.gameObject.SetActive(false);
            m_poolStack.Push(go);
        }

    }

}
