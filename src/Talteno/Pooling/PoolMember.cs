/*
 * Lets a pooled instance return itself: listeners are told first, then the owning pool, if set,
 * deactivates and stacks it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Talteno.Pooling
{
    public class PoolMember : MonoBehaviour
    {
        public Action<PoolMember> OnReturnedToPool;
        public Pool pool;

        public void ReturnToPool()
        {
            OnReturnedToPool?.Invoke(this);
            pool?.Remove(gameObject);
        }
    }
}
