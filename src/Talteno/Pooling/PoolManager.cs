/*
 * Keeps one shared Pool per prefab component, created on first request with no holder, so all
 * callers passing the same prefab share instances.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Talteno.Pooling
{
    public static class PoolManager
    {
        private static Dictionary<Component, Pool> m_poolDict = new Dictionary<Component, Pool>();

        public static Pool GetPool<T>(T prefab) where T : Component
        {
            if (!m_poolDict.ContainsKey(prefab))
            {
                m_poolDict.Add(prefab, new Pool(prefab.gameObject, null));
            }

            return m_poolDict[prefab];
        }
    }
}
