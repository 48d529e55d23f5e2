using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using Dravarix.Core.Converter;
using Dravarix.Core.Elements.PPoint;
using System;

namespace Dravarix.Core.Elements.Helper
{
    /// <summary>
    ///     The role of <see cref="FixingSubfitting"/>, with the members it offers.
    /// </summary>
    public interface ISubfittingLike : ICatalogueDefinedElement
    {
        ICatalogueDefinedElement Owner { get; }
        IPPoint? Arrive { get; set; }
        double MainOffset { get; set; }
        double AltOffset { get; set; }
        double BetaAngle { get; set; }
    }
}
