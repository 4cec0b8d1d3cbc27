namespace Talteno.Extensions
{
    /// <summary>
    /// How ColliderExtenstions.FindCollider picks a collider relative to the target.
    /// </summary>
    public enum ColliderSearchMethod
    {
        Distance,
        Direction,
        NearestIn45DegreeRange,
        FirstDistanceThenAngle
    }
}
