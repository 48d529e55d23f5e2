/*
 * Combines IProperty and IRequirable into one type without adding members.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IRequirableProperty : IProperty, IRequirable
    {
    }
}
