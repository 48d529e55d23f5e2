/*
 * Specialises the connector palette to EndConnectorBrick, creating each brick with the end palette
 * type and answering which brick of this palette faces a brick from another palette. The
 * constructor runs Enrich itself, so derived constructors start with all bricks and arrays built.
 * Overrides of BuildBricks and CreatePairs therefore run before those derived constructor bodies.
 */
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Steelwork.Palettes
{
    public abstract class EndConnectorPalette : AbstractConnectorPalette<EndConnectorBrick>
    {
        protected EndConnectorPalette(EndConnectorData data, SmallPartCategory smallPartCategory, IFamily family)
            : base(data, smallPartCategory, family, data.PaletteType)
        {
            // This property hides the base one with the end-specific type. It must be set before
            // Enrich, because GetConnectorWith passes it to every new brick.
            PaletteType = data.PaletteType;
            Enrich();
        }

        public IEndPaletteType PaletteType { get; }

        protected override EndConnectorBrick GetConnectorWith(IIdentifier identifier, BrickType brickType, Positioning mainPositioning)
        {
            return new EndConnectorBrick(Data, identifier, SmallPartCategory, PaletteType, brickType, mainPositioning);
        }

        public override IBrick? GetMatchingBrick(IPositionedSteelBrick brick, Positioning positioning)
        {
            IBrick? matchingBrick = null;
            // A lonely brick gets the lonely at the same positioning. A junior asks for the senior
            // whose opposite positioning equals the requested one, and a senior asks for such a
            // junior. Forth always gets the quattro at Top, whatever positioning is asked.
            switch (brick.BrickType)
            {
                case BrickType.Lonely:
                    matchingBrick = Lonelys.FirstOrDefault(b => b.Positioning == positioning);
                    break;
                case BrickType.Junior:
                    matchingBrick = Seniors.FirstOrDefault(b => b.Positioning.Opposite() == positioning);
                    break;
                case BrickType.Forth:
                    matchingBrick = Quattros.FirstOrDefault(b => b.Positioning == Positioning.Top);
                    break;
                case BrickType.Senior:
                    matchingBrick = Juniors.FirstOrDefault(b => b.Positioning.Opposite() == positioning);
                    break;
            }

            if (matchingBrick == null)
            {
                DravarixLog.Error($"{brick.Caption} with {brick.BrickType} and {positioning} should not request brick of end connector palette »{Data.Caption}«");
            }

            return matchingBrick;
        }
    }
}
