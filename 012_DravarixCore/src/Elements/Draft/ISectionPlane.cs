/*
 * Base for section planes, each of which reports the plane library that owns it.
 */
namespace Dravarix.Core.Elements.Draft
{
    public interface ISectionPlane : IElement
    {
        IPlaneLibrary Owner { get; }
    }
}
