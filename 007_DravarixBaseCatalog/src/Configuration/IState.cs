/*
 * A captioned state that belongs to a property.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IState
    {
        string Caption { get; }

        IProperty Property { get; }
    }
}
