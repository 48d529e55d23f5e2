/*
 * Describes a joint attached to a section. It can have an optional owning element and master
 * joint, a settable set of fittings and a cut setting. It offers calls to reconstitute itself,
 * adjust to its side with or without orientation correction, move to a position and create a
 * fitting from fitting data.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Geometry;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Elements
{
    public interface IAddinJointElement : IAddinDesignElement, IAddinOrientedElement
    {
        IAddinSectionElement Attached { get; }

        IAddinElement OwningOrNull { get; set; }

        IAddinJointElement MasterJointOrNull { get; set; }

        IEnumerable<IAddinFittingElement> Fittings { get; set; }

        CutSetting CutSetting { get; set; }

        void Reconstitute();

        void AdjustToSide(bool withOrientationCorrection);

        void SetPosition(IPosition position);

        IAddinFittingElement CreateFitting(IAddinFittingData data);
    }

}
