/*
 * Wraps one section element together with its connection points and pipe supports, and keeps the
 * section's geometry consistent with them through the synchronization interface. The constructor
 * links the points to each other and registers this girder as the attached or owning girder on
 * each of them. Editing methods change the section and then set ForceRebuild on every link.
 * RequiresBuild compares the section with values computed from the links, and Rebuild writes those
 * values back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.Girder
{
	[DebuggerDisplay("{Section}")]
	public class Girder : IGirder, ISynchronizable
	{
		/// <summary>
		/// interiorLinks is copied into a list, so BetweenLinks does not change if the source
		/// sequence changes later. Interior connection points are marked as attached when the
		/// section is their attached element and as owning when it is their owner. Every pipe
		/// support is marked as owned.
		/// </summary>
		public Girder(IAddinSectionElement section, IConnectionPoint startLink, IConnectionPoint endLink, IEnumerable<ISynchronizable> interiorLinks)
		{
			Section = section;
			StartLink = startLink;
			EndLink = endLink;
			BetweenLinks = interiorLinks.ToList();

			GirderTools.LinkConnectionPoints(StartLink, EndLink, BetweenLinks.OfType<IConnectionPoint>());

			if (StartLink != null)
			{
				StartLink.AttachedGirder = this;
			}

			if (EndLink != null)
			{
				EndLink.AttachedGirder = this;
			}

			foreach (var link in BetweenLinks.OfType<IConnectionPoint>())
			{
				if (link.Data.HasAsAttached(Section))
				{
					link.AttachedGirder = this;
				}
				else if (link.Data.HasAsOwning(Section))
				{
					link.OwningGirderOrNull = this;
				}
			}

			foreach (var pipeSupport in BetweenLinks.OfType<IPipeSupport>())
			{
				pipeSupport.OwningGirderOrNull = this;
			}
		}

		public IAddinSectionElement Section { get; }
		public IConnectionPoint StartLink { get; }
		public IConnectionPoint EndLink { get; }
		public IEnumerable<ISynchronizable> BetweenLinks { get; }

		/// <summary>
		/// Yields the start link, then the end link, then the interior links in order, skipping a
		/// missing start or end.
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

				foreach (var interiorLink in BetweenLinks)
				{
					yield return interiorLink;
				}
			}
		}

		private IProfile CurrentProfile { get; }

		/// <summary>
		/// Nothing happens when the profile is null or already in use. Otherwise the blueprint is
		/// replaced and the master joint is cleared before the links are marked for rebuilding.
		/// </summary>
		public void SetMainProfile(AddinProfile mainProfile)
		{
			if (mainProfile == null || mainProfile.Equals(ProfileProvider.GetAddinProfileOrNull(Section)))
			{
				return;
			}

			Section.Blueprint = mainProfile.GetDefaultData().Blueprint;
			Section.MasterJointOrNull = null;
			ForceBuildAllLinks();
		}

		public void RotateBy(double degree)
		{
			Section.RotateBy(degree);
			ForceBuildAllLinks();
		}

		public void RotateNaZTowards(IDirection direction)
		{
			Section.RotateTopTowards(direction);
			ForceBuildAllLinks();
		}

		public void SetPosition(IPosition startPosition, IPosition endPosition)
		{
			// The null top direction differs from Rebuild, which passes the top direction taken
			// from the section's NA line.
			Section.SetPosition(startPosition, endPosition, null);
			RebuildCutplanes();
			ForceBuildAllLinks();
		}

		public void Move(IDirection direction, double distance)
		{
			// Both neutral ends are shifted by the same offset, so the length and direction of the
			// section stay the same.
			SetPosition(Section.GetNeutralStart().Offset(direction, distance), Section.GetNeutralEnd().Offset(direction, distance));
		}

		public void ForceBuildAllLinks()
		{
			foreach (var link in AllLinks)
			{
				link.ForceRebuild = true;
			}
		}

		public override string ToString()
		{
			return Section.ToString();
		}

		#region Implementation ISynchronizable

		public IAddinElement IdentificationElement => Section;

		public IEnumerable<IAddinElement> RelatedElements => from l in AllLinks select l.IdentificationElement;

		public bool ForceRebuild { get; set; }

		/// <summary>
		/// The checks mirror what Rebuild writes: the start and end positions, both cut normals
		/// with the same defaults as RebuildCutplanes, and the blueprint. Any difference triggers a
		/// build.
		/// </summary>
		public bool RequiresBuild()
		{
			if (ForceRebuild)
			{
				return true;
			}

			IPosition[] position = SectionCalculator.GetStartAndEnd(Section, StartLink?.Data, EndLink?.Data, BetweenLinks);

			if (!Section.GetNeutralStart().IsLike(position[0]))
			{
				return true;
			}

			if (!Section.GetNeutralEnd().IsLike(position[1]))
			{
				return true;
			}

			if (!Section.StartCutNormal.IsLike(StartLink?.Data.Cutplane ?? Section.Direction))
			{
				return true;
			}

			if (!Section.EndCutNormal.IsLike(EndLink?.Data.Cutplane ?? Section.Direction.Opposite()))
			{
				return true;
			}

			if (!Section.Blueprint.IsLike(GetSubProfileBlueprint()))
			{
				return true;
			}

			return false;
		}

		public void Rebuild()
		{
			// The blueprint is replaced first, so the position is computed from the section after
			// the change. Afterwards every link is marked for rebuilding so the connected elements
			// follow, and this girder's own flag is cleared last.
			Section.Blueprint = GetSubProfileBlueprint();

			IPosition[] position = SectionCalculator.GetStartAndEnd(Section, StartLink?.Data, EndLink?.Data, BetweenLinks);
			Section.SetPosition(position[0], position[1], GetTopDirection());
			RebuildCutplanes();

			ForceBuildAllLinks();
			ForceRebuild = false;
		}

		#endregion

		/// <summary>
		/// Without a link, the start cut uses the section direction and the end cut uses its
		/// opposite. RequiresBuild relies on the same defaults.
		/// </summary>
		private void RebuildCutplanes()
		{
			Section.StartCutNormal = StartLink?.Data.Cutplane ?? Section.Direction;
			Section.EndCutNormal = EndLink?.Data.Cutplane ?? Section.Direction.Opposite();
		}

		private IBlueprint GetSubProfileBlueprint()
		{
			return SectionCalculator.GetRequiredBlueprintByMasterJoint(Section, ProfileProvider.GetAddinProfileOrNull(Section), StartLink, EndLink, BetweenLinks.OfType<IConnectionPoint>());
		}

		private IDirection GetTopDirection()
		{
			return Section.PLines.NA.ConnectionDirection;
		}
	}
}
