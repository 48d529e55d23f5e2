/*
 * A property requirement whose Property hides the base member with an IPresentProperty.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IPresentRequirement : IPropertyRequirement
    {
        IPresentProperty Property { get; }
    }
}
