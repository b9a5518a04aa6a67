using System.Runtime.CompilerServices;
namespace UnityEngine.XR.ARFoundation.InternalUtils
{
    static class PoseUtils
    {
        /// <summary>
        /// Calculate the offset from <paramref name="a"/> to <paramref name="b"/>.
        /// </summary>
        /// <param name="a">The first pose $T_A$</param>
        /// <param name="b">The second pose $T_B$</param>
        /// <returns>
        /// The offset $T_{O}$ from Pose <paramref name="a"/> to <paramref name="b"/>.
        /// Applying this offset to pose A yields pose B.
        /// </returns>
        public static Pose CalculateOffset(Pose a, Pose b)
        {
            Quaternion aRotationInverse = Quaternion.Inverse(a.rotation);
            // Rotating the world-space difference by the inverse of a's rotation expresses it in
            // a's local frame. Example: a at (1,0,0) turned 90° about Y, b at (1,0,2) gives
            // difference (0,0,2) and offset (-2,0,0).
            Vector3 offsetPosition = aRotationInverse * (b.position - a.position);
            // The inverse must stay on the left, because quaternion multiplication does not
            // commute and swapping it gives a different rotation.
            Quaternion offsetRotation = aRotationInverse * b.rotation;
            return new Pose(offsetPosition, offsetRotation);
        }

        /// <summary>
        /// Applies the <paramref name="offset"/> to the <paramref name="pose"/>. Equivalent to
        /// Concatenating \f$T_{new} = T_{pose} \circ T_{offset}\f$ and returning \f$T_{new}\f$
        /// </summary>
        /// <param name="pose">The base pose $T_A$</param>
        /// <param name="offset">The offset $T_{O}$, which must be formulated in the reference frame of pose.</param>
        /// <returns>The new pose \f$T_B = T_A \circ T_O\f$.</returns>
        /// <seealso cref="CalculateOffset(Pose,Pose)"/>
        public static Pose WithOffset(this Pose pose, Pose offset)
        {
            // This undoes the step in CalculateOffset: the local offset is rotated back into world
            // space before being added, so a.WithOffset(CalculateOffset(a, b)) yields b.
            var offsetPosition = pose.position + (pose.rotation * offset.position);
            // The pose rotation comes first so that the offset rotation is applied in the pose's
            // own frame.
            var offsetRotation = pose.rotation * offset.rotation;
            return new Pose(offsetPosition, offsetRotation);
        }
    }
}
