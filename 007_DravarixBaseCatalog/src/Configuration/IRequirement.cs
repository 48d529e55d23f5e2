/*
 * A captioned requirement tested against a state set. It is itself requirable.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IRequirement : IRequirable
    {
        string Caption { get; }

        bool IsFulfilledBy(StateSet states);
    }
}
