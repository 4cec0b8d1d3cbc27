// Stand-in for the NCLVOIP voice library: src only imports the namespace (ClientNetworkHandler.cs).
namespace NCLVOIP
{
    internal static class Placeholder { }
}
