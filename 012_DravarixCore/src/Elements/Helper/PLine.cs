/*
 * Gives access to one PLine of a section element, addressed through a qualifier that holds its
 * PLine id. The base class reads start and end from PLST and PLEN and converts them from owner to
 * world coordinates. One subclass reads orientation from PLOR. The other computes orientation from
 * the owning section's orientation plus a cached angle, and falls back to the section's own start
 * or end when the database cannot calculate them.
 */
using Aveva.Core.Database;
using Aveva.Core.Utilities.Messaging;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Core.Caching;
using Dravarix.Core.Converter;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Exceptions;

namespace Dravarix.Core.Elements.Helper
{
    internal class SctnPLine : PLine
    {
        public SctnPLine(DbElement section, IAddinElement owner, IPLineIdentifier identifier) : base(section, owner, identifier)
        {
        }

        /// <summary>
        /// Reads PLOR with the same PLine-id qualifier that the base uses for start and end.
        /// </summary>
        public override IOrientation Orientation => Section.GetWorldOrientation(DbAttributeInstance.PLOR, DefaultQualifier);
    }

    internal class GenSecPLine : PLine
    {
        public GenSecPLine(DbElement pdmsSection, IAddinSectionElement dravarixSection,
            IPLineIdentifier identifier) : base(pdmsSection, dravarixSection, identifier)
        {
        }

        private ISectionLike DravarixSection => (ISectionLike)Owner;

        public override IPosition Start
        {
            get
            {
                try
                {
                    return base.Start;
                }
                catch (PdmsException e) when (AvevaExceptionHandling.IsAttributeCalculationError(e))
                {
                    return DravarixSection.StartPosition;
                }
            }
        }

        public override IPosition End
        {
            get
            {
                try
                {
                    return base.End;
                }
                catch (PdmsException e) when (AvevaExceptionHandling.IsAttributeCalculationError(e))
                {
                    return DravarixSection.EndPosition;
                }
            }
        }

        public override IOrientation Orientation
        {
            get
            {
                // The reference orientation is built by passing the section's Z and then its Y
                // axis to CreateWithYZ. It is then rotated about its own Y by the angle cached for
                // this catalogue spec and PLine id. A locally mirrored section flips the sign, so
                // a cached 30 becomes -30.
                var dravarixSectionOrientation = ((IOrientedElement)DravarixSection).Orientation;
                var referenceOrientation =
                    OrientationFactory.CreateWithYZ(dravarixSectionOrientation.Z, dravarixSectionOrientation.Y);
                var angle = PLineCache.GetAngle(DravarixSection.CatSpec, Identifier.PLineId);
                if (DravarixSection.IsLocallyMirrored)
                    angle *= -1;
                return referenceOrientation.Rotate(referenceOrientation.Y, angle);
            }
        }
    }

    internal abstract class PLine : IPLine
    {
        protected readonly DbElement Section;
        protected readonly DbQualifier DefaultQualifier;

        public PLine(DbElement section, IAddinElement owner, IPLineIdentifier identifier)
        {
            Section = section;
            Owner = owner;
            Identifier = identifier;
            // The qualifier is built once per instance and reused by every attribute read for this
            // PLine id.
            DefaultQualifier = new DbQualifier();
            DefaultQualifier.Add(Identifier.PLineId);
        }

        public IAddinElement Owner { get; }
        public IPLineIdentifier Identifier { get; }

        public virtual IPosition Start =>
            Section.GetPosition(DbAttributeInstance.PLST, DefaultQualifier)
                .ToIPosition().OwnerToWorld(Section);

        public virtual IPosition End =>
            Section.GetPosition(DbAttributeInstance.PLEN, DefaultQualifier)
                .ToIPosition().OwnerToWorld(Section);

        /// <summary>
        /// An addin section supplies its own direction, and a structural wall the direction from
        /// its start to its end position. Any other owner falls back to this PLine's orientation Y
        /// axis.
        /// </summary>
        public IDirection SectionDirection => Owner switch
        {
            IAddinSectionElement dravarixSection => dravarixSection.Direction,
            IStructuralWall structuralWall => structuralWall.StartPosition.AsDirectionTo(structuralWall.EndPosition),
            _ => Orientation.Y
        };

        public IDirection ConnectionDirection => Orientation.Z;

        public abstract IOrientation Orientation { get; }

        public override string ToString()
        {
            return $"{Identifier.PLineId} of {Section}";
        }
    }
}
