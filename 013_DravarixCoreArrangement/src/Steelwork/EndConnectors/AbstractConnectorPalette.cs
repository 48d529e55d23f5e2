/*
 * Builds the connector bricks for one family and piece count and sorts them into lonely, senior
 * and junior lists. Enrich is the entry point: the subclass's BuildBricks fills the lists through
 * the three Get helpers, then the All and Starters arrays are copied from the lists, and then
 * CreatePairs links the bricks. Each helper derives an identifier, asks the subclass for the
 * connector, lets the subclass attach provided states, appends the brick to its list and registers
 * the identifier with the palette's FittingReconstructor. Senior and junior bricks take their
 * positioning from a lonely brick and differ from it in identifier only by the "_S" or "_J"
 * suffix.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Core.Arrangement.Cache;
using Dravarix.Core.Arrangement.Combinatorics;
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Core.Arrangement.Identification;

namespace Dravarix.Core.Arrangement.Steelwork.EndConnectors
{
    public abstract class AbstractConnectorPalette<T> where T : ConnectorBrick
    {
        protected ICachedSteelwork CachedSteelwork { get; }
        protected IFamily Family { get; }
        protected FittingReconstructor Reconstructor { get; }
        protected int Pieces { get; }
        /// <summary>
        /// Lonely and senior bricks, in that order; stays null until Enrich has run.
        /// </summary>
        public IBrick[] Starters { get; private set; }
        /// <summary>
        /// Every built brick, in lonely, senior, junior order; also null before Enrich.
        /// </summary>
        public IBrick[] All { get; private set; }
        public IList<IBrick> Lonelys { get; } = new List<IBrick>();
        public IList<IBrick> Seniors { get; } = new List<IBrick>();
        public IList<IBrick> Juniors { get; } = new List<IBrick>();
        protected abstract void BuildBricks();
        protected abstract void CreatePairs();
        protected abstract T GetConnectorWith(ICachedSteelwork cachedSteelwork, IIdentifier identifier, IReconstructor reconstructor, int pieces, Positioning mainPositioning, SubPositioning subPositioning);
        protected abstract void AddPositionStates(IBrick brick, FittingType type, Positioning positioning, SubPositioning subPositioning);

        protected AbstractConnectorPalette(ICachedSteelwork cachedSteelwork, IFamily family, int pieces)
        {
            CachedSteelwork = cachedSteelwork;
            Family = family;
            // One reconstructor per palette, built on the same cached steelwork; it is passed to
            // every connector and collects every registered identifier.
            Reconstructor = new FittingReconstructor(cachedSteelwork);
            Pieces = pieces;
        }

        public void Enrich()
        {
            BuildBricks();
            // Built only after BuildBricks, so the arrays hold every brick made there; bricks
            // added to the lists later do not appear in them.
            All = Lonelys.Concat(Seniors).Concat(Juniors).ToArray();
            Starters = Lonelys.Concat(Seniors).ToArray();
            // Runs last because linking needs the bricks that BuildBricks created.
            CreatePairs();
        }

        /// <summary>
        /// Attaches the position states before the brick is listed and registered, and returns the
        /// same brick.
        /// </summary>
        protected T GetLonelyConnectorOrNull(Positioning positioning, SubPositioning subPositioning)
        {
            IIdentifier identifier = ConnectorIdentifiers.Get(Family, Pieces, positioning, subPositioning);
            T brick = GetConnectorWith(CachedSteelwork, identifier, Reconstructor, Pieces, positioning, subPositioning);
            AddPositionStates(brick, FittingType.Lonely, positioning, subPositioning);
            Lonelys.Add(brick);
            Reconstructor.Register(FittingType.Lonely, identifier, positioning, subPositioning);
            return brick;
        }
        
        protected T GetSeniorConnectorOrNull(T lonelyBrick)
        {
            Positioning positioning = lonelyBrick.Positioning;
            SubPositioning subPositioning = lonelyBrick.SubPositioning;
            // The "_S" suffix keeps a senior's identifier apart from the lonely one at the same
            // positions.
            IIdentifier identifier = ConnectorIdentifiers.Get(Family, Pieces, positioning, subPositioning, "_S");
            T brick = GetConnectorWith(CachedSteelwork, identifier, Reconstructor, Pieces, positioning, subPositioning);
            AddPositionStates(brick, FittingType.Senior, positioning, subPositioning);
            Seniors.Add(brick);
            Reconstructor.Register(FittingType.Senior,identifier , positioning, subPositioning);
            return brick;
        }

        protected T GetJuniorConnectorOrNull(T lonelyBrick)
        {
            Positioning positioning = lonelyBrick.Positioning;
            SubPositioning subPositioning = lonelyBrick.SubPositioning;
            // The "_J" suffix does the same for juniors, so a lonely brick and its senior and
            // junior get three distinct identifiers.
            IIdentifier identifier = ConnectorIdentifiers.Get(Family, Pieces, positioning, subPositioning, "_J");
            T brick = GetConnectorWith(CachedSteelwork, identifier, Reconstructor, Pieces, positioning, subPositioning);
            AddPositionStates(brick, FittingType.Junior, positioning, subPositioning);
            Juniors.Add(brick);
            Reconstructor.Register(FittingType.Junior, identifier, positioning, subPositioning);
            return brick;
        }
    }
}
