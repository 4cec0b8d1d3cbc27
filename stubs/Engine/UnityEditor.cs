// Stand-in for the Unity editor's UnityEditor namespace: src imports it but uses nothing in it.
namespace UnityEditor
{
    internal static class Placeholder { }
}
