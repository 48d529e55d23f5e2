/*
 * A state that holds one numeric value for a property.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IRangeState : IState
    {
        IProperty Property { get; }

        double Value { get; }
    }
}
