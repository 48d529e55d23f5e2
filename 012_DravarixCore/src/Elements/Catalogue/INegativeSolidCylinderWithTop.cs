using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="NegativeSolidCylinderWithTop"/>, with the members it offers.
    /// </summary>
    public interface INegativeSolidCylinderWithTop : ISolidCylinderWithTop
    {
        NegativeApplicant AppliesTo { get; }
    }
}
