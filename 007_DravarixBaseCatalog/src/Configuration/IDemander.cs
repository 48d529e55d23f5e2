/*
 * A multi-requirement that also accepts requirables through Demand.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IDemander : IMultiRequirement
    {
        void Demand(IRequirable requirable);
    }
}
