// Stand-in for the Unity engine's UnityEngine.Assertions namespace: src imports it but uses nothing in it.
namespace UnityEngine.Assertions
{
    internal static class Placeholder { }
}
