/*
 * Builds synchronizers for a change to a pipe attachment, a shape or a section. The shape and
 * section paths collect steel joints, sections and attachment-like elements. The private overload
 * then turns joints into connection points, attachments into pipe supports and sections into
 * configured girders. It refreshes the connection points' available packages and registers all
 * three groups in one synchronizer.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.Synchronizing
{
    /// <summary>
    ///     Provides <see cref="Synchronizer"/> with all existing <see cref="ISynchronizable"/> entities that are connected to the addin element, whose change is indicated.
    /// </summary>
    // ReSharper disable once CommentTypo
    public static class SynchronizerFactory
    {
        /// <param name="atta"> the <see cref="IAddinAttaElement"/> whose members should be synchronized. </param>
        public static Synchronizer GetForChangesOf (IAddinAttaElement atta, PipeSupport.IPipePackageProvider packageProvider, double fallbackPipeClearance
            , Pipework.PipeBaseType fallbackBaseType)
        {
            // The synchronizer manages only this one pipe support. If the factory returns null,
            // AddManagedObject throws.
            var pipeSupport = PipeSupport.PipeSupportFactory.GetFor (atta, packageProvider, fallbackPipeClearance, fallbackBaseType);

            var synchronizer = new Synchronizer();
            synchronizer.AddManagedObject (pipeSupport);
            return synchronizer;
        }

        /// <param name="shape"> the <see cref="IAddinShapeElement"/> whose members should be synchronized. </param>
        public static Synchronizer GetFromShape (IAddinShapeElement shape)
        {
            // Sections without a known profile are skipped, so their steelwork is never collected.
            var sections = new HashSet<IAddinSectionElement> (shape.Members.OfType<IAddinSectionElement>().Where (s => ProfileProvider.ContainsProfileOf (s)));

            var joints = new HashSet<IAddinJointElement>();
            foreach (var section in sections)
            {
                // The sections reported back here are discarded. Joints from all sections are
                // pooled, but only the shape's own profiled sections go on to become girders.
                Collector.TryGetSteelworkOfSection (section, out var steelJoints, out var _);
                joints.UnionWith (steelJoints);
            }

            var attasLikes = Collector.GetAttaLikesOfSections (sections);

            return GetForChangesOf (joints, sections, attasLikes);
        }

        /// <param name="section"> the <see cref="IAddinSectionElement"/> to be synchronized. </param>
        public static Synchronizer GetForChangesOf(IAddinSectionElement section)
        {
            // Returns null when the collector finds no steelwork for the section, so callers must
            // handle a missing synchronizer.
            if (!Collector.TryGetSteelworkOfSection(section, out var joints, out var sections))
                return null;

            var attasLikes = Collector.GetAttaLikesOfSections (sections);

            return GetForChangesOf(joints, sections, attasLikes);
        }

        static Synchronizer GetForChangesOf(HashSet<IAddinJointElement> relevantJoints, HashSet<IAddinSectionElement> connectedSections, HashSet<IAddinAttaElement> attas)
        {
            var connectionPoints = new HashSet<IConnectionPoint>();

            foreach (var relevantJoint in relevantJoints)
            {
                var connectionPoint = CatalogConfiguration.GetConnectionPoint(relevantJoint);
                // Joints that have no configured connection point are skipped.
                if (connectionPoint != null)
                    connectionPoints.Add(connectionPoint);
            }
            var pipeSupports = new HashSet<PipeSupport.IPipeSupport>();
            foreach (var atta in attas)
            {
                // Pipe supports here are created without a package, and null results are skipped.
                var support = PipeSupport.PipeSupportFactory.GetFor (atta, (IPackage) null);
                if (support != null) pipeSupports.Add (support);
            }

            // Each girder is configured against all collected connection points and pipe supports,
            // before their available packages are refreshed below.
            var girders = connectedSections.Select(s => GirderTools.GetConfiguredGirder(s, connectionPoints.Concat<ISynchronizable>(pipeSupports))).ToList();

            // Usually connection points are updated after configuration is changed
            foreach (var connectionPoint in connectionPoints)
            {
                connectionPoint.UpdateAvailablePackages();
            }
            var synchronizer = new Synchronizer();

            // Registration order matters when groups share identification elements: a later group
            // overwrites an earlier one with a warning, so pipe supports take precedence over
            // connection points, and connection points over girders.
            synchronizer.AddManagedObjects(girders);
            synchronizer.AddManagedObjects(connectionPoints);
            synchronizer.AddManagedObjects (pipeSupports);

            return synchronizer;
        }
    }
}
