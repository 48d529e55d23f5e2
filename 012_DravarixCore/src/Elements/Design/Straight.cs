using Aveva.Core.Database;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Geometry;


namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    /// A thin layer around AVEVA STRT for typesafe development.
    /// </summary>
    internal class Straight : StraightFixedBranchMember
    {
        internal Straight(DbElement element) : base(element, DbElementTypeInstance.STRT)
        {
        }
    }
}
