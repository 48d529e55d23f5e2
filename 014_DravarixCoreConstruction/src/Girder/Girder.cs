/*
 * Bundles a section element with the connection points and pipe supports that bound or sit on it,
 * and keeps the section's geometry in step with them. The constructor links the connection points
 * to each other and points every link back at this girder. Profile changes, rotations and moves
 * edit the section directly, then flag every link for rebuild. RequiresBuild compares the
 * section's current ends, cut normals and blueprint with values recomputed from the links; Rebuild
 * writes those recomputed values and clears ForceRebuild.
 */
namespace Dravarix.Core.Construction.Girder
{
    using Dravarix.Base.Catalog.Elements;
    using Dravarix.Base.Catalog.Infrastructure;
    using Dravarix.Base.Catalog.Profiles;
    using Dravarix.Base.Catalog.Synchronizing;
    using Dravarix.Base.Geometry;
    using Dravarix.Core.Arrangement;
    using Dravarix.Core.Arrangement.Catalog;
    using Dravarix.Core.Attributes.Udas;
    using Dravarix.Core.Construction.ConnectionPoint;
    using Dravarix.Core.Construction.PipeSupport;
    using Dravarix.Core.Construction.Synchronizing;
    using Dravarix.Core.Elements.Helper;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [System.Diagnostics.DebuggerDisplay("{Section}")]
    public class Girder : IGirder
    {
        private readonly ISectionLike _section;

        public IAddinSectionElement Section => _section;

        public IConnectionPoint StartLink { get; }

        public IConnectionPoint EndLink { get; }

        public IEnumerable<ISynchronizable> BetweenLinks { get; }

        /// <summary>
        /// Yields the start link, then the end link, then the interior links, skipping a null start
        /// or end. It is evaluated lazily, so each walk reflects the links as they are at that
        /// moment.
        /// </summary>
        public IEnumerable<ISynchronizable> AllLinks
        {
            get
            {
                if (StartLink != null)
                {
                    yield return StartLink;
                }

                if (EndLink != null)
                {
                    yield return EndLink;
                }

                foreach (var link in BetweenLinks)
                {
                    yield return link;
                }
            }
        }

        private IProfile CurrentProfile { get; }

        public Girder(ISectionLike section, IConnectionPoint startLink, IConnectionPoint endLink, IEnumerable<ISynchronizable> interiorLinks)
        {
            this._section = section;

            this.StartLink = startLink;
            this.EndLink = endLink;

            // Copied once into a list, so the repeated OfType passes below and every AllLinks walk
            // see the same set even if the caller's sequence is lazy.
            this.BetweenLinks = interiorLinks.ToList();

            // Only connection points are cross-linked here; pipe supports among the interior links
            // are left out.
            GirderTools.LinkConnectionPoints(this.StartLink, this.EndLink, this.BetweenLinks.OfType<IConnectionPoint>());

            if (this.StartLink != null)  
            {
                this.StartLink.AttachedGirder = this;
            }

            if (this.EndLink != null)
            {
                this.EndLink.AttachedGirder = this;
            }

            foreach (var interior in this.BetweenLinks.OfType<IConnectionPoint>())
            {
                // An interior point that has the section as attached gets this girder as its
                // attached girder; otherwise, one that has it as owning gets it as owner. A point
                // that matches neither keeps both unset.
                if (interior.Data.HasAsAttached(this.Section))
                {
                    interior.AttachedGirder = this;
                }
                else if (interior.Data.HasAsOwning(this.Section))
                {
                    interior.OwningGirderOrNull = this;
                }
            }

            // Every pipe support passed in is marked as owned by this girder, with no check
            // against the section.
            foreach (var support in this.BetweenLinks.OfType<IPipeSupport>())
            {
                support.OwningGirderOrNull = this;
            }
        }

        public void SetMainProfile(AddinProfile mainProfile)
        {
            // A null profile, or one equal to the section's current profile, returns early, so the
            // links are not flagged for rebuild without cause.
            if (mainProfile == null || mainProfile.Equals(ProfileProvider.GetAddinProfileOrNull(this.Section)) == true)
            {
                return;
            }

            this.Section.Blueprint = mainProfile.GetDefaultData().Blueprint;

            // Master UDA values are reset after the blueprint is replaced.
            this._section.MasterUda().Reset();

            this.ForceBuildAllLinks();
        }

        public void RotateBy(double degree)
        {
            this.Section.RotateBy(degree);

            this.ForceBuildAllLinks();
        }

        public void RotateNaZTowards(IDirection direction)
        {
            this.Section.RotateTopTowards(direction);

            this.ForceBuildAllLinks();
        }

        public void SetPosition(IPosition startPosition, IPosition endPosition)
        {
            this.Section.SetPosition(startPosition, endPosition, null);

            // Cut normals are recomputed from the end links before the links are flagged.
            this.RebuildCutplanes();

            this.ForceBuildAllLinks();
        }

        public void Move(IDirection direction, double distance)
        {
            // Both neutral ends are shifted by the same direction and distance and routed through
            // SetPosition, so cut planes and link flags are updated as well.
            this.SetPosition(this.Section.GetNeutralStart().Offset(direction, distance), this.Section.GetNeutralEnd().Offset(direction, distance));
        }
        public void ForceBuildAllLinks()
        {
            foreach (var link in this.AllLinks)
            {
                link.ForceRebuild = true;
            }
        }

        public IElementIdentifier IdentificationElement => this.Section.ElementIdentifier;

        public IEnumerable<IElementIdentifier> RelatedElements => this.AllLinks.Select(l => l.IdentificationElement);
        
        public bool ForceRebuild { get; set; }

        /// <summary>
        /// Checks run in order (force flag, start, end, start cut, end cut, blueprint) and the
        /// first mismatch returns true. positions[0] is compared with the start and positions[1]
        /// with the end.
        /// </summary>
        public bool RequiresBuild()
        {
            if (this.ForceRebuild)
            {
                return true;
            }

            var positions = SectionCalculator.GetStartAndEnd(this.Section, this.StartLink?.Data, this.EndLink?.Data, this.BetweenLinks);

            if (!this.Section.GetNeutralStart().IsLike(positions[0]))
            {
                return true;
            }
            if (!this.Section.GetNeutralEnd().IsLike(positions[1]))
            {
                return true;
            }

            // With no start link, the expected normal is the section's own direction; at the end
            // it is the reversed direction. These are the same fallbacks RebuildCutplanes writes,
            // so a freshly rebuilt girder compares equal.
            if (!this.Section.StartCutNormal.IsLike(this.StartLink?.Data.Cutplane ?? this.Section.Direction))
            {
                return true;
            }
                
            if (!this.Section.EndCutNormal.IsLike(this.EndLink?.Data.Cutplane ?? this.Section.Direction.Opposite()))
            {
                return true;
            }

            if (!this.Section.Blueprint.IsLike(this.GetSubProfileBlueprint()))
            {
                return true;
            }

            return false;
        }

        public void Rebuild()
        {
            var positions = SectionCalculator.GetStartAndEnd(this.Section, this.StartLink?.Data, this.EndLink?.Data, this.BetweenLinks);

            // Unlike SetPosition, this passes a top direction taken from the NA line's connection
            // direction.
            this.Section.SetPosition(positions[0], positions[1], this.GetTopDirection());            
            this.Section.Blueprint = this.GetSubProfileBlueprint();            

            this.RebuildCutplanes();

            this.ForceBuildAllLinks();

            // The flag is cleared only after geometry, blueprint, cut planes and link flags have
            // all been updated.
            this.ForceRebuild = false;
        }

        private void RebuildCutplanes()
        {
            this.Section.StartCutNormal = this.StartLink?.Data.Cutplane ?? this.Section.Direction;
            this.Section.EndCutNormal = this.EndLink?.Data.Cutplane ?? this.Section.Direction.Opposite();
        }

        private IBlueprint GetSubProfileBlueprint()
        {
            return SectionCalculator.GetRequiredBlueprintByMasterJoint(this._section, ProfileProvider.GetAddinProfileOrNull(this.Section), this.StartLink, this.EndLink, this.BetweenLinks.OfType<IConnectionPoint>());
        }

        private IDirection GetTopDirection()
        {
            return this.Section.PLines.NA.ConnectionDirection;
        }
    }
}
