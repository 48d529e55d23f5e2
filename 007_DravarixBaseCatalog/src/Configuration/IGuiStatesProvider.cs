/*
 * A states provider that can be reset and updated from an atta element together with a package.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;

namespace Dravarix.Base.Catalog.Configuration
{
    public interface IGuiStatesProvider : IStatesProvider
    {
        void Reset();

        void UpdateWith(IAddinAttaElement atta, IPackage package);
    }
}
