/*
 * Describes one fullblock family as a configuration group. It holds the geometries to choose from
 * and a rule for which bricks follow each geometry. The public overloads differ in two ways.
 * Geometries come from the provider, by a numeric double-clamp threshold or by a connection type.
 * Successors are built from steel clamp palettes, one fixed brick, a fixed sequence or a
 * per-geometry function. Every overload funnels into the last constructor. That constructor
 * registers the family and loads the geometries at once. FullblockBrick later calls GetSuccessors
 * with its own geometry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Pipework.AssemblyKits;
using Dravarix.Base.Catalog.Settings;

namespace Dravarix.Base.Catalog.Pipework.Fullblock
{
    public class FullblockGroup : Demander, IFullblockGroup
    {
        private readonly Func<IFullblockGeometry, IEnumerable<IBrick>> _getSuccessors;

        /// <summary>
        /// Palette overload: each geometry is followed by one brick per palette, picked by its shoe
        /// count.
        /// </summary>
        public FullblockGroup(
            string familyDravarixId,
            string caption,
            double doubleClampStart,
            ClampingToleranceCalculator toleranceCalculator,
            ISteelClampPalette[] connectors,
            params IPresentProperty[] properties)
            : this(
                familyDravarixId,
                caption,
                toleranceCalculator,
                () => FullblockGeometryProvider.Instance.GetGeometries(familyDravarixId, doubleClampStart),
                GetPipeShoeSuccessorFunc(connectors),
                properties)
        {
        }

        public FullblockGroup(
            string familyDravarixId,
            string caption,
            ConnectionType connectionType,
            ClampingToleranceCalculator toleranceCalculator,
            ISteelClampPalette[] connectors,
            params IPresentProperty[] properties)
            : this(
                familyDravarixId,
                caption,
                toleranceCalculator,
                () => FullblockGeometryProvider.Instance.GetGeometries(familyDravarixId, connectionType),
                GetPipeShoeSuccessorFunc(connectors),
                properties)
        {
        }

        /// <summary>
        /// Every geometry gets the same single successor brick.
        /// </summary>
        public FullblockGroup(
            string familyDravarixId,
            string caption,
            double doubleClampStart,
            ClampingToleranceCalculator toleranceCalculator,
            IBrick successor,
            params IPresentProperty[] properties)
            : this(
                familyDravarixId,
                caption,
                toleranceCalculator,
                () => FullblockGeometryProvider.Instance.GetGeometries(familyDravarixId, doubleClampStart),
                _ => Enumerable.Repeat(successor, 1),
                properties)
        {
        }

        public FullblockGroup(
            string familyDravarixId,
            string caption,
            ConnectionType connectionType,
            ClampingToleranceCalculator toleranceCalculator,
            IBrick successor,
            params IPresentProperty[] properties)
            : this(
                familyDravarixId,
                caption,
                toleranceCalculator,
                () => FullblockGeometryProvider.Instance.GetGeometries(familyDravarixId, connectionType),
                _ => Enumerable.Repeat(successor, 1),
                properties)
        {
        }

        /// <summary>
        /// The same sequence object is returned for every geometry; if it is lazy, it is enumerated
        /// anew by each consumer.
        /// </summary>
        public FullblockGroup(
            string familyDravarixId,
            string caption,
            ConnectionType connectionType,
            ClampingToleranceCalculator toleranceCalculator,
            IEnumerable<IBrick> successors,
            params IPresentProperty[] properties)
            : this(
                familyDravarixId,
                caption,
                toleranceCalculator,
                () => FullblockGeometryProvider.Instance.GetGeometries(familyDravarixId, connectionType),
                _ => successors,
                properties)
        {
        }

        /// <summary>
        /// The successor function runs once per GetSuccessors call, when that call is made, and its
        /// result is wrapped in a one-element sequence.
        /// </summary>
        public FullblockGroup(
            string familyDravarixId,
            string caption,
            double doubleClampStart,
            ClampingToleranceCalculator toleranceCalculator,
            Func<IFullblockGeometry, IBrick> getSuccessor,
            params IPresentProperty[] properties)
            : this(
                familyDravarixId,
                caption,
                toleranceCalculator,
                () => FullblockGeometryProvider.Instance.GetGeometries(familyDravarixId, doubleClampStart),
                b => Enumerable.Repeat(getSuccessor(b), 1),
                properties)
        {
        }

        /// <summary>
        /// Geometries are fetched eagerly here, so the provider (and its caches and error logging)
        /// runs when the group is constructed, not when bricks are built.
        /// </summary>
        public FullblockGroup(
            string familyDravarixId,
            string caption,
            ClampingToleranceCalculator toleranceCalculator,
            Func<IEnumerable<IFullblockGeometry>> getGeometries,
            Func<IFullblockGeometry, IEnumerable<IBrick>> getSuccessors,
            params IPresentProperty[] properties)
            : base(caption)
        {
            // Registers the family with its caption; ConfigId and ConfigCaption are read back from
            // this family.
            Family = Identification.Identification.AddFamily(familyDravarixId, caption);
            ToleranceCalculator = toleranceCalculator;
            // Sorted ascending by catalog minimum clamp width, e.g. widths 80, 30, 55 become 30,
            // 55, 80; ConfigEntries and tolerance calculation see this order.
            Geometries = getGeometries().OrderBy(s => s.CatalogMinClampWidth).ToList();
            _getSuccessors = getSuccessors;
            PresentProperties = properties.ToList();
            BrickManipulations = new List<Action<FullblockBrick>>();
        }

        public IFamily Family { get; }
        public IOptionNode OptionNode { get; set; }
        public ICollection<IPresentProperty> PresentProperties { get; }
        public ClampingToleranceCalculator ToleranceCalculator { get; }
        public IList<IFullblockGeometry> Geometries { get; }
        public ICollection<Action<FullblockBrick>> BrickManipulations { get; }
        public string ConfigId => Family.DravarixId;
        public string ConfigCaption => Family.Caption;
        /// <summary>
        /// The geometries double as the configuration entries, one per item.
        /// </summary>
        public IEnumerable<IConfigEntry> ConfigEntries => Geometries;

        private static Func<IFullblockGeometry, IEnumerable<IBrick>> GetPipeShoeSuccessorFunc(
            IEnumerable<ISteelClampPalette> steelClampPalettes)
        {
            // Yields one brick per palette: Senior when the shoe count exceeds 1, else Lonely. Two
            // palettes with shoe count 2 give two Senior bricks. The selection is lazy, so
            // palettes are read when the result is enumerated.
            return geometry => steelClampPalettes.Select(c => geometry.ShoeCount > 1 ? c.Senior : c.Lonely);
        }

        public IEnumerable<IBrick> GetSuccessors(IFullblockGeometry geometry)
        {
            return _getSuccessors(geometry);
        }
    }
}
