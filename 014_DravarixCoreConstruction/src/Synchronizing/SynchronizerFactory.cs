using System.Collections.Generic;
using Dravarix.Core.Construction.ConnectionPoint;
using Dravarix.Core.Construction.Girder;
using Dravarix.Core.Construction.Pipe;
using Dravarix.Core.Construction.PipeSupport;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Hierarchy;
using Dravarix.Core.Interop;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Core.Arrangement.Steelwork;
using Dravarix.Core.Construction.Illustration;
using Dravarix.Core.TrussedBeam;

namespace Dravarix.Core.Construction.Synchronizing
{
    /// <summary>
    /// Provides methods to create a <see cref="Synchronizer"/> for changes of following elements:
    /// <list type="number">
    /// <listheader>
    ///     <term>Term</term>
    ///     <description>Description</description>
    /// </listheader>
    /// <item>
    ///     <term>Girder</term>
    ///     <description>Girder around connection points around joints around atta and sections within the given support.</description>
    /// </item>
    /// </list>
    /// </summary>
    public static class SynchronizerFactory
    {
        public static Synchronizer GetForChangesOf(IAddinAttaElement atta, Base.Catalog.PipeSupport.IPipePackageProvider packageProvider, double fallbackPipeClearance, Base.Catalog.Pipework.PipeBaseType fallbackBaseType)
        {
            IPipeSupport pipeSupport = PipeSupportFactory.GetFor(atta, packageProvider, fallbackPipeClearance, fallbackBaseType);
            Synchronizer synchronizer = new Synchronizer();
            synchronizer.AddManagedObject(pipeSupport);
            return synchronizer;
        }

        /// <summary>
        /// Gets <see cref="Synchronizer"/> for changes of <see cref="ConnectionPoint"/>s and <see cref="Pipe"/>s that are touche the joints of the in <see cref="ISupport"/> connected <see cref="ISectionLike"/>s.
        /// </summary>
        /// <param name="supports">The supports</param>
        /// <returns>The <see cref="Synchronizer"/></returns>
        public static Synchronizer GetFromSupports(params ISupport[] supports)
        {

            var sections =
                supports.SelectMany(f => f.GetAllSections()).Where(s => ProfileProvider.ContainsProfileOf(s)).ToHashSet();
            var joints = sections.Select(s => s.JointStart).Concat(sections.Select(s => s.JointEnd)).Concat(supports.SelectMany(f=>f.GetAllJoints()))
                .Where(j => j!= null && CutbackJointProvider.ContainsSpecOf(j, true)).ToHashSet();

            var attas = sections.GetAttaLikesOfSections();

            return GetForChangesOf(joints, sections, attas);
        }

        /// <summary>
        /// Gets <see cref="Synchronizer"/> for changes of <see cref="ConnectionPoint"/>s and <see cref="Pipe"/>s that are touche the joints of the in <see cref="IShape"/> connected <see cref="ISectionLike"/>s.
        /// </summary>
        /// <param name="shape">The <see cref="IShape"/>.</param>
        /// <returns>The <see cref="Synchronizer"/>.</returns>
        public static Synchronizer GetFromShape(IShape shape)
        {
            var sections = shape.GetAllSections().Where(s => ProfileProvider.ContainsProfileOf(s)).ToHashSet();
            
            var joints = sections.Select(s => s.JointStart).Concat(sections.Select(s => s.JointEnd))
                .Concat(shape.GetAllJoints()).Where(j => j != null && CutbackJointProvider.ContainsSpecOf(j, true)).ToHashSet();

            var attas = sections.GetAttaLikesOfSections();

            return GetForChangesOf(joints, sections, attas);
        }
        
        /// <summary>
        /// Gets <see cref="Synchronizer"/> for changes of <see cref="ConnectionPoint"/>s and <see cref="Pipe"/>s next to the joints of the given <see cref="ISectionLike"/>.
        /// </summary>
        /// <param name="section">The given <see cref="ISectionLike"/>.</param>
        /// <returns>The <see cref="Synchronizer"/> or null if there are no joints in the section.</returns>
        public static Synchronizer GetForChangesOf(ISectionLike section)
        {
            if (!section.TryGetSteelworkOfSection(out var joints, out HashSet<ISectionLike> sections)) return null;

            var attas = sections.GetAttaLikesOfSections();

            return GetForChangesOf(joints, sections, attas);
        }

        private static Synchronizer GetForChangesOf(HashSet<IJointLike> relevantJoints, HashSet<ISectionLike> connectedSections, HashSet<IAddinAttaElement> attas)
        {
            HashSet<IConnectionPoint> connectionPoints = new HashSet<IConnectionPoint>();
            foreach (var joint in relevantJoints)
            {
                var cp = ConnectionPointFactory.GetOrNull(joint);
                if (cp != null) connectionPoints.Add(cp);
            }

            HashSet<IPipeSupport> pipeSupports = new HashSet<IPipeSupport>();
            foreach (var atta in attas)
            {
                var pipeSupport = PipeSupportFactory.GetFor(atta, (IPackage)null);
                if (pipeSupport != null) pipeSupports.Add(pipeSupport);
            }

            var girders = connectedSections.Select(s => s.GetConfiguredGirder(connectionPoints.Cast<ISynchronizable>().Concat(pipeSupports.Cast<ISynchronizable>()))).ToList();

            foreach (var cp in connectionPoints)
            {
                cp.UpdateAvailablePackages();
            }

            var synchro = new Synchronizer();
            synchro.AddManagedObjects(girders.Cast<ISynchronizable>());
            synchro.AddManagedObjects(connectionPoints.Cast<ISynchronizable>());
            synchro.AddManagedObjects(pipeSupports.Cast<ISynchronizable>());

            return synchro;
        }
    }
}
