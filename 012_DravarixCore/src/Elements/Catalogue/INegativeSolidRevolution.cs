using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="NegativeSolidRevolution"/>, with the members it offers.
    /// </summary>
    public interface INegativeSolidRevolution : ISolidRevolution
    {
        NegativeApplicant AppliesTo { get; }
    }
}
