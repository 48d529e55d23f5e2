/*
 * Wraps an FTUBE database element, passing that element type to the straight fixed branch member
 * base.
 */
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    internal class FixedLengthTube : StraightFixedBranchMember
    {
        internal FixedLengthTube(Aveva.Core.Database.DbElement element) : base(element, Aveva.Core.Database.DbElementTypeInstance.FTUBE)
        {
        }
    }
}
