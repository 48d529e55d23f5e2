/*
 * A requirement tied to a single property.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IPropertyRequirement : IRequirement
    {
        IProperty Property { get; }
    }
}
