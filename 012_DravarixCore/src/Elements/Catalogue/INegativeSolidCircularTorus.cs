using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="NegativeSolidCircularTorus"/>, with the members it offers.
    /// </summary>
    public interface INegativeSolidCircularTorus : ISolidCircularTorus
    {
        NegativeApplicant AppliesTo { get; }
    }
}
