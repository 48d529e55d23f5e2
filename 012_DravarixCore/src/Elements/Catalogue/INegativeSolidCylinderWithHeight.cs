using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="NegativeSolidCylinderWithHeight"/>, with the members it offers.
    /// </summary>
    public interface INegativeSolidCylinderWithHeight : ISolidCylinderWithHeight
    {
        NegativeApplicant AppliesTo { get; }
    }
}
