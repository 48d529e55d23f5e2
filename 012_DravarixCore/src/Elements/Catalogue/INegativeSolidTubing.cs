using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="NegativeSolidTubing"/>, with the members it offers.
    /// </summary>
    public interface INegativeSolidTubing : ISolidTubing
    {
        NegativeApplicant AppliesTo { get; }
    }
}
