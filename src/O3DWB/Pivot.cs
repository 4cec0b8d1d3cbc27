/*
 * Enumerates two pivot options: the center or the bottom center.
 */
namespace O3DWB
{
    public enum Pivot
    {
        Center,
        BottomCenter
    }
}
