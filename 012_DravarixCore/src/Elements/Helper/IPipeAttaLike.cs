using System.Collections.Generic;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Design;

namespace Dravarix.Core.Elements.Helper
{
    /// <summary>
    ///     Role of the elements that implement it, as its callers use it.
    /// </summary>
    public interface IPipeAttaLike : IRoutedElement, IAttaLike
    {
        double NominalDiameter { get; }

        double OutsideDiameter { get; }

        IBranch Branch { get; }

        ITubing GetContainingTubingOrNull();

        IEnumerable<ICatSpec> AdditionalItems { get; }

        IOrientation LocalAxes { get; set; }
    }
}
