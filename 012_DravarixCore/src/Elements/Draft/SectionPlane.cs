/*
 * Common base of the flat, perpendicular and stepped plane wrappers. Its owner is typed as the
 * plane library that creates them, and the protected constructor allows only subclasses to build
 * it.
 */
using Aveva.Core.Database;
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Elements.Draft
{
    internal class SectionPlane : Element, ISectionPlane
    {
        protected SectionPlane(DbElement element, DbElementType expectedType) 
            : base(element, expectedType) { }

        public new IPlaneLibrary Owner => (IPlaneLibrary)base.Owner;
    }
}
