/*
 * Helpers for scene hierarchies: detaching a child by name, copying components' objects under a
 * new holder, clearing children, finding the topmost ancestor and gathering components from object
 * arrays. CreateClone relies on GetRootParent to skip objects whose top-level ancestor bears one
 * of the given names.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Talteno.Extensions
{
    public static class TransformExtensions
    {
        public static Transform DetachTransformWithName(this Transform[] thisTransforms, string name)
        {
            for (int i = 0; i < thisTransforms.Length; i++)
            {
                if (thisTransforms[i].name == name)
                {
                    // Setting parent to null moves the transform to the scene root; only the first
                    // match is detached.
                    thisTransforms[i].parent = null;
                    return thisTransforms[i];
                }
            }
            return null;
        }


        public static GameObject CreateClone<T>(this T[] allComponents, params string[] avoidNames) where T : Component
        {
            GameObject clone = new GameObject();
            clone.name = "Clone";
            for (int i = 0; i < allComponents.Length; i++)
            {
                Component component = allComponents[i];

                bool avoid = false;
                for (int a = 0; a < avoidNames.Length; a++)
                {
                    // Whole hierarchies are skipped when their root's name matches; an unparented
                    // object is its own root.
                    if (component.transform.GetRootParent().name == avoidNames[a])
                        avoid = true;
                }
                if (avoid)
                    continue;

                Vector3 position = allComponents[i].transform.position;
                Quaternion rotation = allComponents[i].transform.rotation;
                // Instantiating a component copies its whole game object, placed at the source's
                // world pose under the holder.
                GameObject.Instantiate(allComponents[i], position, rotation, clone.transform);
            }
            return clone;
        }

        public static void DestroyChildren(this Transform transform)
        {
            if (transform.childCount == 0)
                return;

            // Going from the last child down keeps indices valid when DestroyImmediate removes
            // children at once.
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                // Outside play mode Destroy is not allowed, so the immediate form is used.
                if (Application.isPlaying)
                {
                    GameObject.Destroy(transform.GetChild(i).gameObject);
                }
                else
                {
                    GameObject.DestroyImmediate(transform.GetChild(i).gameObject);
                }
            }

        }

        public static Transform GetRootParent(this Transform trans)
        {
            Transform parent = trans.parent;

            while (parent != null)
            {
                if (parent.parent == null)
                {
                    return parent;
                }
                parent = parent.parent;
            }

            // An object without a parent is returned as its own root.
            return trans;
        }

        public static T[] GetAllComponents<T>(this Component[] componets, bool icludeInactive = false) where T : Component
        {
            List<T> list = new List<T>();
            for (int i = 0; i < componets.Length; i++)
            {
                // A component under two listed objects is added twice, since results are not
                // merged.
                list.AddRange(componets[i].GetComponentsInChildren<T>(icludeInactive));
            }

            return list.ToArray();
        }

        public static T[] GetAllComponents<T>(this GameObject[] gameObjects, bool icludeInactive = false) where T : Component
        {
            List<T> list = new List<T>();
            for (int i = 0; i < gameObjects.Length; i++)
            {
                list.AddRange(gameObjects[i].GetComponentsInChildren<T>(icludeInactive));
            }

            return list.ToArray();
        }
    }
}
