/*
 * Turns a two-axis input into a unit direction on the horizontal plane as seen from a camera, or
 * from the main camera when none is given.
 */
using UnityEngine;

namespace Talteno.Extensions
{
    public static class CameraExtensions
    {
        public static Vector3 NormalizedDirectionFromAxis(this Camera camera, Vector2 currentAxisValues)
        {
            Vector3 movement = new Vector3(currentAxisValues.x, 0, currentAxisValues.y);
            Camera source = camera != null ? camera : Camera.main;
            movement = source.transform.TransformDirection(movement);
            // Clearing y before normalizing keeps unit length under camera tilt; a zero input
            // stays zero.
            movement.y = 0;
            movement.Normalize();

            return movement;

        }
    }
}
