/*
 * Builds and indexes the connector bricks of one palette for a family and palette type. A derived
 * class fills the four role lists (lonely, senior, junior, quattro) in BuildBricks through the
 * Get…ConnectorOrNull helpers. Each helper creates a brick via GetConnectorWith, appends it to its
 * list and registers it with the Reconstructor. Enrich must run after construction: it calls
 * BuildBricks, flattens the lists into All, StartBricks and EndBricks, and then calls CreatePairs,
 * so pairing code can read those arrays. Derived classes supply GetMatchingBrick.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Identification;
using Dravarix.Core.Data;

namespace Dravarix.Core.Arrangement.Steelwork.Palettes
{
    public abstract class AbstractConnectorPalette<T> : IMatchablePalette where
    T : ConnectorBrick
    {
        #region Fields

        protected abstract void BuildBricks();
        protected abstract void CreatePairs();

        protected abstract T GetConnectorWith(IBaseData data, IIdentifier identifier,
                                              BrickType brickType, Positioning mainPositioning, SubPositioning subPositioning);


        public IBaseData Data { get; }
        protected IFamily Family { get; }
        protected FittingReconstructor Reconstructor { get; }
        public IPaletteType PaletteType { get; }
        /// <summary>
        /// StartBricks, EndBricks and All stay null until Enrich assigns them.
        /// </summary>
        public T[] StartBricks { get; private set; }
        public T[] EndBricks { get; private set; }
        public T[] All { get; private set; }


        #endregion

        /// <summary>
        /// The helpers below fill these lists in call order. The senior and junior lists may hold
        /// null placeholders, which Enrich filters out.
        /// </summary>
        public IList<T> Lonelys { get; } = new List<T>();
        public IList<T> Seniors { get; } = new List<T>();
        public IList<T> Juniors { get; } = new List<T>();
        public IList<T> Quattros { get; } = new List<T>();
       
        /// <summary>
        /// No bricks are built here. The Reconstructor is created before Enrich because every
        /// helper registers its brick with it.
        /// </summary>
        protected AbstractConnectorPalette(IBaseData data, IFamily family, IPaletteType paletteType)
        {
            Data = data;
            Family = family;
            Reconstructor = new FittingReconstructor(Data.GetCachedCatSpec());
            PaletteType = paletteType;
        }

        /// <summary>
        /// Building All arrays in proper order (for selection), should be called by deriving class explicitly at end of construction
        /// </summary>
        public void Enrich()
        {
            BuildBricks();

            // Selection order is lonelys, seniors, juniors, quattros, with nulls removed. Example:
            // 2 lonelys, seniors [S, null], no juniors and 4 quattros give 2 + 1 + 0 + 4 = 7
            // bricks.
            All = Lonelys.Concat(Seniors).Concat(Juniors).Concat(Quattros).Where(b => b != null).ToArray();

            // The start side takes lonelys, seniors and only the first quattro. With Q0..Q3 only
            // Q0 is added; with no quattros Take(1) adds nothing.
            StartBricks = Lonelys.Concat(Seniors).Concat(Quattros.Take(1)).Where(b => b != null).ToArray();
            // The end side takes lonelys, juniors and only the last quattro, so Q3 of Q0..Q3. With
            // no quattros, LastOrDefault yields null, which the filter drops.
            EndBricks = Lonelys.Concat(Juniors).Concat(Enumerable.Repeat(Quattros.LastOrDefault(), 1)).Where(b => b != null).ToArray();

            // Runs last so that pairing sees the finished arrays.
            CreatePairs();
        }

        /// <summary>
        /// Lonely ids carry an empty suffix, while senior, junior and quattro ids add "_S", "_J"
        /// and "_Q&lt;index&gt;". The new brick is appended to Lonelys and registered with the
        /// Reconstructor.
        /// </summary>
        protected T GetLonelyConnectorOrNull(Positioning positioning, SubPositioning subPositioning)
        {
            var id = ConnectorIdentifiers.Get(Data, Family, PaletteType,
                                              positioning, subPositioning, "");
            var brick = GetConnectorWith(Data, id, BrickType.Lonely,
                                         positioning, subPositioning);
            Lonelys.Add(brick);
            Reconstructor.Register(brick);
            return brick;
        }

        protected T GetSeniorConnectorOrNull(T lonelyBrick)
        {
            // A missing lonely still adds one entry, a null, to Seniors instead of skipping it.
            // Otherwise the senior copies the lonely's positioning and sub-positioning.
            if (lonelyBrick == null)
            {
                Seniors.Add(null);
                return null;
            }
            var positioning = lonelyBrick.Positioning;
            var subPositioning = lonelyBrick.SubPositioning;
            var id = ConnectorIdentifiers.
                Get(Data, Family, PaletteType, positioning, subPositioning, "_S");
            var brick = GetConnectorWith(Data, id, BrickType.Senior,
                                         positioning, subPositioning);
            Seniors.Add(brick);
            Reconstructor.Register(brick);
            return brick;
        }

        protected T GetJuniorConnectorOrNull(T lonelyBrick)
        {
            // Same as the senior case: a null lonely appends null to Juniors, and otherwise the
            // junior copies the lonely's positioning with the "_J" suffix.
            if (lonelyBrick == null)
            {
                Juniors.Add(null);
                return null;
            }
            var positioning = lonelyBrick.Positioning;
            var subPositioning = lonelyBrick.SubPositioning;
            var id = ConnectorIdentifiers.
                Get(Data, Family, PaletteType, positioning, subPositioning, "_J");
            var brick = GetConnectorWith(Data, id, BrickType.Junior,
                                         positioning, subPositioning);
            Juniors.Add(brick);
            Reconstructor.Register(brick);
            return brick;
        }

        /// <summary>
        /// Quattros always use SubPositioning.All. The brick type comes from index.ToQuattro() and
        /// the id suffix from the index, so index 2 gives "_Q2".
        /// </summary>
        protected T GetQuattroConnectorOrNull(Positioning positioning, int index)
        {
            const SubPositioning subPositioning = SubPositioning.All;
            var brickType = index.ToQuattro();
            var id = ConnectorIdentifiers.
                Get(Data, Family, PaletteType, positioning, subPositioning, $"_Q{index}");
            var brick = GetConnectorWith(Data, id, brickType, positioning, subPositioning);
            Quattros.Add(brick);
            Reconstructor.Register(brick);
            return brick;
        }

        public abstract IBrick GetMatchingBrick(IPositionedSteelBrick brick, Positioning positioning);
    }
}
