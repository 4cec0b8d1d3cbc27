// Stand-in for the Unity engine's UnityEngine.Rendering namespace: src imports it but uses nothing in it.
namespace UnityEngine.Rendering
{
    internal static class Placeholder { }
}
