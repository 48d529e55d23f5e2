/*
 * Links a section plane to its owning view; IView.AddViewSection returns one.
 */
namespace Dravarix.Core.Elements.Draft
{
    public interface IViewSection : IElement
    {
        IView Owner { get; }
        ISectionPlane Planes { get; set; }
    }
}
