// Stand-in for the Werewolf Status Indicators asset: ProjectorScaler sizes a splat's projectors
// (src declares ScalingType, which this assembly cannot name, so it comes in as System.Enum).
// LengthAndHeight: the projection reaches `range` every way from its centre (orthographicSize =
// range); LengthOnly: it is `range` long (orthographicSize = range / 2), its width left to the
// projector; None: unchanged.
using System;
using UnityEngine;

namespace Werewolf.StatusIndicators.Services
{
    public static class ProjectorScaler
    {
        public static void Resize(Projector[] projectors, Enum scaling, float range, float width)
        {
            foreach (Projector p in projectors) Resize(p, scaling, range, width);
        }

        public static void Resize(Projector projector, Enum scaling, float range, float width)
        {
            if (projector == null) return;
            switch (scaling.ToString())
            {
                case "LengthAndHeight": projector.orthographicSize = range; break;
                case "LengthOnly": projector.orthographicSize = range / 2; break;
            }
        }
    }
}

namespace Werewolf.StatusIndicators.Components
{
    internal static class Placeholder { }
}
