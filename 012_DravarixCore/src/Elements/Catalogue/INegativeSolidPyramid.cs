using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="NegativeSolidPyramid"/>, with the members it offers.
    /// </summary>
    public interface INegativeSolidPyramid : ISolidPyramid
    {
        NegativeApplicant AppliesTo { get; }
    }
}
