/*
 * Reports whether a primary joint is a `JlPlDatumFixingCrossJoint` instance, using a runtime type
 * check.
 */
using Dravarix.Core.Elements.Design.Steelwork;

namespace Dravarix.Core.Elements.Helper
{
    public static class JointLikeExtensions
    {
        internal static bool IsJlPlFixingPassingJoint(this IPrimaryJointLike joint)
            => joint is JlPlDatumFixingCrossJoint;
    }
}
