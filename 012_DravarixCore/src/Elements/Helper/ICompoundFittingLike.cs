/*
 * Catalogue-defined fitting built from subfittings. AddSubfitting takes an optional PPoint, two
 * offsets and a beta angle, which default to null and zero.
 */
using Dravarix.Core.Elements.Design;
using System.Collections.Generic;


namespace Dravarix.Core.Elements.Helper
{
    public interface ICompoundFittingLike : ICatalogueDefinedElement
    {
        IEnumerable<ISubfittingLike> Members { get; }

        ISubfittingLike AddSubfitting(Dravarix.Core.Elements.PPoint.IPPoint ppoint = null, double mainOffset = 0.0, double altOffset = 0.0, double betaAngle = 0.0);
    }
}
