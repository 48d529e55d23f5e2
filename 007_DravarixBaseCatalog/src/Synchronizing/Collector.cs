/*
 * Collects the steelwork around a profiled section. TryGetSteelworkOfSection first finds the
 * joints that tie the main section to neighbouring profiled sections. It then widens the section
 * set to those neighbours and gathers every joint that is attached to or owned by any section in
 * that set. Joints come from the sections' supports and from each section's start and end joints,
 * and hash sets drop duplicates throughout. GetAttaLikesOfSections turns a section set, such as
 * the one returned here, into the union of its connected attas.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Dravarix.Base.Catalog.Synchronizing
{
	static class Collector
	{
		public static bool TryGetSteelworkOfSection(IAddinSectionElement mainSection, out HashSet<IAddinJointElement> relevantJoints, out HashSet<IAddinSectionElement> relevantSections)
		{
			// A section without a known profile yields false with two empty, non-null sets, so
			// callers can iterate the outputs either way.
			if (!ProfileProvider.ContainsProfileOf(mainSection))
			{
				relevantJoints = new HashSet<IAddinJointElement>();
				relevantSections = new HashSet<IAddinSectionElement>();
				return false;
			}

			var support = CatalogConfiguration.GetSupportOrNull(mainSection, true);
			// The candidate joints are the support's joints that have a cutback spec, plus the
			// section's own start and end joints, their master joints and its passing joints.
			var quickAccessOfJoints = new HashSet<IAddinJointElement>(support.GetJoints()
				.Where(j => CutbackJointProvider.ContainsSpecOf(j, false)));
			var mainStartJoint = mainSection.StartJoint;
			if (mainStartJoint != null)
			{
				quickAccessOfJoints.Add(mainStartJoint);
				var startMasterJoint = mainStartJoint.MasterJointOrNull;
				if (startMasterJoint != null)
				{
					quickAccessOfJoints.Add(startMasterJoint);
				}
			}

			var mainEndJoint = mainSection.EndJoint;
			if (mainEndJoint != null)
			{
				quickAccessOfJoints.Add(mainEndJoint);
				var endMasterJoint = mainEndJoint.MasterJointOrNull;
				if (endMasterJoint != null)
				{
					quickAccessOfJoints.Add(endMasterJoint);
				}
			}

			quickAccessOfJoints.UnionWith(mainSection.PassingJoints ?? Enumerable.Empty<IAddinJointElement>());
			// A joint counts as a direct connection only when the main section is its attached or
			// owning element.
			var validJoints = new HashSet<IAddinJointElement>(quickAccessOfJoints.Where(j => mainSection.Equals(j.Attached) || mainSection.Equals(j.OwningOrNull)));
			var connectedSections = new HashSet<IAddinSectionElement>()
			{
				mainSection
			};

			foreach (var joint in validJoints)
			{
				var attached = joint.Attached;
				if (attached != null && ProfileProvider.ContainsProfileOf(attached))
					connectedSections.Add(attached);

				if (joint.TryGetOwningCustomSection(out var owningSection))
					connectedSections.Add(owningSection);
			}

			var source = new HashSet<IAddinJointElement>();

			// Distinct keeps a support shared by several sections from being queried twice.
			foreach (var connectedSupport in connectedSections.Select(s => CatalogConfiguration.GetSupportOrNull(s, true)).Distinct())
			{
				source.UnionWith(connectedSupport.GetJoints());
			}

			foreach (var section in connectedSections)
			{
				var startJoint = section.StartJoint;
				if (startJoint != null)
				{
					source.Add(startJoint);
				}

				var endJoint = section.EndJoint;
				if (endJoint != null)
				{
					source.Add(endJoint);
				}
			}

			// The final filter keeps joints that touch any connected section. The owner is checked
			// through the IAddinElement overload of Contains because it is not typed as a section.
			relevantJoints = new HashSet<IAddinJointElement>(source.Where(j => connectedSections.Contains(j.Attached) || connectedSections.Contains<IAddinElement>(j.OwningOrNull)));
			relevantSections = connectedSections;
			return true;
		}

		/// <summary>
		/// Sets section to the owner cast to a section, which is null when there is no section
		/// owner. Returns true only when that section has a profile, and the caller reads section
		/// only in that case.
		/// </summary>
		private static bool TryGetOwningCustomSection(this IAddinJointElement joint, out IAddinSectionElement section)
		{
			section = joint.OwningOrNull as IAddinSectionElement;
			return ProfileProvider.ContainsProfileOf(section);
		}

		public static HashSet<IAddinAttaElement> GetAttaLikesOfSections(IEnumerable<IAddinSectionElement> sections)
		{
			var hashSet = new HashSet<IAddinAttaElement>();
			foreach (var section in sections)
				hashSet.UnionWith(section.ConnectedAttas);

			return hashSet;
		}
	}
}
