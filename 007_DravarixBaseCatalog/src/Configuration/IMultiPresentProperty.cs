/*
 * A requirable property that creates captioned child present properties and nested multi-present
 * properties.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IMultiPresentProperty : IRequirableProperty
    {
        IPresentProperty AddPresentProperty(string caption);

        IMultiPresentProperty AddMultiPresentProperty(string caption);
    }
}
