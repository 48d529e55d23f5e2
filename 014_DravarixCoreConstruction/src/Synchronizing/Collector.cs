/*
 * Collects the steelwork around one profiled section. TryGetSteelworkOfSection widens the set in
 * two passes: first it finds the joints tied to the main section and adds the sections they reach,
 * then it gathers every joint of those sections' supports and ends and keeps the ones tied to any
 * collected section. A joint counts as tied when its connected structural section, its primary
 * building element or its secondary owning section is in the set. GetAttaLikesOfSections then
 * turns such a section set into the union of their attachments.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Core.Arrangement.Catalog;
using Dravarix.Core.Arrangement.Steelwork;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Hierarchy;

namespace Dravarix.Core.Construction.Synchronizing
{
    internal static class Collector
    {
        /// <summary>
        /// Returns false with two empty sets when the main section has no profile, so callers can
        /// read both out sets either way. Example: section A ends at joint J1, whose connected
        /// section B has a profile, so B joins the set; a joint on B's support that links only to
        /// an unrelated section C is left out of relevantJoints.
        /// </summary>
        public static bool TryGetSteelworkOfSection(ISectionLike mainSection, out HashSet<IJointLike> relevantJoints, out HashSet<ISectionLike> connectedSections)
        {
            if (!mainSection.ContainsProfileOf())
            {
                relevantJoints = new HashSet<IJointLike>();
                connectedSections = new HashSet<ISectionLike>();
                return false;
            }

            // Only joints on the support that hold a spec are candidates here, but the section's
            // own start and end joints are added whether or not they hold one.
            var support = mainSection.GetSupportOrNull(true);

            // collect the joints of the support which contain a spec, plus the end joints of the section
            var allJoints = new HashSet<IJointLike>(support?.GetAllMembersOfType<IJointLike>().Where(j => j.ContainsSpecOf(false)) ?? Enumerable.Empty<IJointLike>());

            if (mainSection.JointStart != null)
            {
                allJoints.Add(mainSection.JointStart);
            }

            if (mainSection.JointEnd != null)
            {
                allJoints.Add(mainSection.JointEnd);
            }

            var connectedJoints = new HashSet<IJointLike>();
            foreach (var joint in allJoints)
            {
                // The three nested checks keep a joint if any one of them ties it to the main
                // section; only a joint failing all three is skipped.
                if (!mainSection.Equals(joint.ConnectedStructualSection))
                {
                    if (!(joint is IPrimaryJointLike primaryJoint) || !mainSection.Equals(primaryJoint.BuildingUda().GetOrNullAfterRepair()))
                    {
                        if (!(joint is ISecondaryJointLike secondaryJoint) || !mainSection.Equals(secondaryJoint.OwningSection))
                        {
                            continue;
                        }
                    }
                }

                connectedJoints.Add(joint);
            }

            // The main section is always in the set, even when none of its joints is kept.
            connectedSections = new HashSet<ISectionLike>() { mainSection };
            foreach (var joint in connectedJoints)
            {
                if (joint.ConnectedStructualSection.ContainsProfileOf())
                {
                    connectedSections.Add(joint.ConnectedStructualSection);
                }

                if (joint.TryGetOwningCustomSection(out var ownerSection))
                {
                    connectedSections.Add(ownerSection);
                }
            }

            HashSet<IJointLike> joints = new HashSet<IJointLike>();
            // Sections that share a support give the same support more than once; Distinct visits
            // it once, and a null support adds no joints.
            foreach (var connectedSupport in connectedSections.Select(s => s.GetSupportOrNull(true)).Distinct())
            {
                joints.UnionWith(connectedSupport?.GetAllMembersOfType<IJointLike>() ?? Enumerable.Empty<IJointLike>());
            }

            foreach (var connectedSection in connectedSections)
            {
                if (connectedSection.JointStart != null)
                {
                    joints.Add(connectedSection.JointStart);
                }

                if (connectedSection.JointEnd != null)
                {
                    joints.Add(connectedSection.JointEnd);
                }
            }

            relevantJoints = new HashSet<IJointLike>();
            foreach (var joint in joints)
            {
                // This is the same three-way test as in the first pass, but against the whole
                // connected set instead of the main section alone.
                if (!connectedSections.Contains(joint.ConnectedStructualSection))
                {
                    if (!(joint is IPrimaryJointLike primaryJoint) || !connectedSections.Contains(primaryJoint.BuildingUda().GetOrNullAfterRepair() as ISectionLike))
                    {
                        if (!(joint is ISecondaryJointLike secondaryJoint) || !connectedSections.Contains(secondaryJoint.OwningSection))
                        {
                            continue;
                        }
                    }
                }

                relevantJoints.Add(joint);
            }

            return true;
        }

        /// <summary>
        /// The out section is set on every path, even when false is returned; the result is
        /// whatever ContainsProfileOf reports for it, so callers add it only on true.
        /// </summary>
        private static bool TryGetOwningCustomSection(this IJointLike joint, out ISectionLike section)
        {
            if (joint is IPrimaryJointLike primaryJoint)
            {
                section = primaryJoint.BuildingUda().GetOrNullAfterRepair() as ISectionLike;
            }
            else if (joint is ISecondaryJointLike secondaryJoint)
            {
                section = secondaryJoint.OwningSection;
            }
            else
            {
                section = null;
            }

            return section.ContainsProfileOf();
        }

        /// <summary>
        /// Duplicate attachments shared by several sections end up once in the set; an empty
        /// sequence gives an empty set.
        /// </summary>
        public static HashSet<IAddinAttaElement> GetAttaLikesOfSections(IEnumerable<ISectionLike> sections)
        {
            var attas = new HashSet<IAddinAttaElement>();
            foreach (var section in sections)
            {
                attas.UnionWith(section.AttasUda().GetValidAfterRepair());
            }

            return attas;
        }
    }
}
