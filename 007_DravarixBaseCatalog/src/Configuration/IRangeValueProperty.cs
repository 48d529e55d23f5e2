/*
 * A property that maps numeric values to range states and also has an overrule state.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IRangeValueProperty : IProperty
    {
        IState OverruleState { get; }

        IRangeState GetState(double value);
    }
}
