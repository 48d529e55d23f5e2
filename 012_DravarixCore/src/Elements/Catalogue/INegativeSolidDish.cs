using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="NegativeSolidDish"/>, with the members it offers.
    /// </summary>
    public interface INegativeSolidDish : ISolidDish
    {
        NegativeApplicant AppliesTo { get; }
    }
}
