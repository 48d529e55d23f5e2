/*
 * A state that also names its property group.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IPresentState : IState
    {
        IPropertyGroup Group { get; }
    }
}
