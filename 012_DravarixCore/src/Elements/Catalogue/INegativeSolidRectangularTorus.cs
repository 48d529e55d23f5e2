using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="NegativeSolidRectangularTorus"/>, with the members it offers.
    /// </summary>
    public interface INegativeSolidRectangularTorus : ISolidRectangularTorus
    {
        NegativeApplicant AppliesTo { get; }
    }
}
