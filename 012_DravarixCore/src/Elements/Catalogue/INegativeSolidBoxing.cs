using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="NegativeSolidBoxing"/>, with the members it offers.
    /// </summary>
    public interface INegativeSolidBoxing : ISolidBoxing
    {
        NegativeApplicant AppliesTo { get; }
    }
}
