/*
 * Builds the connector bricks of one palette and sorts them by role. A subclass's BuildBricks
 * calls the Get…OrNull helpers. Each helper makes an identifier from the data, family, piece
 * count, positioning and a role suffix, creates the brick through GetConnectorWith, appends it to
 * its role list and registers it with the reconstructor made from the data's blueprint. Enrich
 * must run before StartBricks, EndBricks or All are read, since they stay null until then. Enrich
 * ends by calling CreatePairs on the filled arrays.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Steelwork.Palettes
{
    public abstract class AbstractConnectorPalette<T> : IMatchablePalette
        where T : ConnectorBrick
    {
        protected AbstractConnectorPalette(IBaseData data, SmallPartCategory smallPartCategory, IFamily family, IPaletteType paletteType)
        {
            Data = data;
            SmallPartCategory = smallPartCategory;
            Family = family;
            Reconstructor = FittingReconstructor.Create(Data.Blueprint);
            PaletteType = paletteType;
        }

        public IBaseData Data { get; }

        public SmallPartCategory SmallPartCategory { get; }

        protected IFamily Family { get; }

        protected IReconstructionRegistry<IBuildableSteelBrick> Reconstructor { get; }

        public IPaletteType PaletteType { get; }

        /// <summary>
        /// The helpers append to the role lists in call order, and Seniors and Juniors can hold
        /// null entries.
        /// </summary>
        public IList<T> Lonelys { get; } = new List<T>();

        public T[] StartBricks { get; private set; } = default!;

        public T[] EndBricks { get; private set; } = default!;

        public T[] All { get; private set; } = default!;

        public IList<T> Seniors { get; } = new List<T>();

        public IList<T> Juniors { get; } = new List<T>();

        public IList<T> Quattros { get; } = new List<T>();

        public void Enrich()
        {
            // The bricks must exist before the arrays below are built, and CreatePairs runs last
            // so that it sees the finished arrays.
            BuildBricks();

            All = Lonelys.Concat(Seniors).Concat(Juniors).Concat(Quattros).Where(b => b != null).ToArray();
            // The start side takes lonely and senior bricks plus only the first quattro; the end
            // side below takes juniors and the last quattro. With no quattros, FirstOrDefault and
            // LastOrDefault give null, which Where drops together with null seniors and juniors.
            StartBricks = Lonelys.Concat(Seniors).Concat(Enumerable.Repeat(Quattros.FirstOrDefault(), 1)).Where(b => b != null).ToArray();
            EndBricks = Lonelys.Concat(Juniors).Concat(Enumerable.Repeat(Quattros.LastOrDefault(), 1)).Where(b => b != null).ToArray();

            CreatePairs();
        }

        protected abstract void BuildBricks();

        protected T? GetLonelyConnectorOrNull(Positioning positioning)
        {
            IIdentifier identifier = ConnectorIdentifiers.Get(Data, Family, PaletteType.Pieces, positioning, "");
            var brick = GetConnectorWith(identifier, BrickType.Lonely, positioning);
            Lonelys.Add(brick);
            Reconstructor.Register(brick);
            return brick;
        }

        protected T? GetSeniorConnectorOrNull(T lonelyBrick)
        {
            // A missing lonely brick still adds a null to Seniors, so the list gets one entry per
            // call; Enrich filters that null out of the arrays.
            if (lonelyBrick == null)
            {
                Seniors.Add(null);
                return null;
            }
            Positioning positioning = lonelyBrick.Positioning;
            IIdentifier identifier = ConnectorIdentifiers.Get(Data, Family, PaletteType.Pieces, positioning, "_S");
            var brick = GetConnectorWith(identifier, BrickType.Senior, positioning);
            Seniors.Add(brick);
            Reconstructor.Register(brick);
            return brick;
        }

        protected T? GetJuniorConnectorOrNull(T lonelyBrick)
        {
            if (lonelyBrick == null)
            {
                Juniors.Add(null);
                return null;
            }
            Positioning positioning = lonelyBrick.Positioning;
            IIdentifier identifier = ConnectorIdentifiers.Get(Data, Family, PaletteType.Pieces, positioning, "_J");
            var brick = GetConnectorWith(identifier, BrickType.Junior, positioning);
            Juniors.Add(brick);
            Reconstructor.Register(brick);
            return brick;
        }

        protected T? GetQuattroConnectorOrNull(Positioning positioning, int index)
        {
            // The index picks both the quattro brick type and the identifier suffix, so index 2
            // gives the suffix "_Q2".
            BrickType brickType = index.ToQuattro();
            IIdentifier identifier = ConnectorIdentifiers.Get(Data, Family, PaletteType.Pieces, positioning, $"_Q{index}");
            var brick = GetConnectorWith(identifier, brickType, positioning);
            Quattros.Add(brick);
            Reconstructor.Register(brick);
            return brick;
        }

        protected abstract void CreatePairs();

        protected abstract T GetConnectorWith(IIdentifier identifier, BrickType brickType, Positioning mainPositioning);

        public abstract IBrick? GetMatchingBrick(IPositionedSteelBrick brick, Positioning positioning);
    }
}
