/*
 * Property attribute carrying allowed strings, given directly or returned by a public static
 * parameterless method found by reflection; a missing method logs an error and leaves List null.
 */
using UnityEngine;
using System;
using System.Reflection;

public class StringInList : PropertyAttribute
{
    public delegate string[] GetStringList();

    public StringInList(params string[] list)
    {
        List = list;
    }

    public StringInList(Type type, string methodName)
    {
        MethodInfo method = type.GetMethod(methodName);
        if (method != null)
        {
            List = method.Invoke(null, null) as string[];
        }
        else
        {
            Debug.LogError("NO SUCH METHOD " + methodName + " FOR " + type);
        }
    }

    public string[] List { get; private set; }
}
