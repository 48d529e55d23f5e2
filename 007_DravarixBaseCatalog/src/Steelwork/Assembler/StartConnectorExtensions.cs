/*
 * Shortcuts on StartConnectorAssembler that turn a fitting brick and a start shape into a brick
 * chain by choosing which shape slots of GetBrickChainFor receive the shape. The switch in For
 * shows these slots are top, bottom, right and left, in that order; unused slots get
 * StartShape.None. When requirables are given, each shortcut then demands one of them on the
 * result. A null chain is returned unchanged.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Steelwork.Passing;

namespace Dravarix.Base.Catalog.Steelwork.Assembler
{
    public static class StartConnectorExtensions
    {
        public static IPositionedSteelBrick ForTopBottom(this StartConnectorAssembler assembler, IPositionedSteelBrick fittingBrick, StartShape shape, params IRequirable[] requirables)
        {
            // Puts the shape in the top and bottom slots, at the brick's own positioning.
            var chainedFor = assembler.GetBrickChainFor(fittingBrick.Positioning, shape, shape, StartShape.None, StartShape.None
            );
            if (requirables.Length > 0)
            {
                chainedFor?.DemandOneOf(requirables);
            }

            return chainedFor;
        }

        public static IPositionedSteelBrick ForSides(this StartConnectorAssembler assembler, IPositionedSteelBrick fittingBrick, StartShape shape, params IRequirable[] requirables)
        {
            // Puts the shape in the right and left slots only.
            var chainedFor = assembler.GetBrickChainFor(fittingBrick.Positioning, StartShape.None, StartShape.None, shape, shape);
            if (requirables.Length > 0)
            {
                chainedFor?.DemandOneOf(requirables);
            }

            return chainedFor;
        }

        public static IPositionedSteelBrick ForAngles(this StartConnectorAssembler assembler, IPositionedSteelBrick fittingBrick, StartShape shape, params IRequirable[] requirables)
        {
            // A lonely brick gets the shape on top only; any other brick gets top and bottom, as
            // in ForTopBottom. ForSideplates makes the same choice.
            return fittingBrick.IsLonely() ? assembler.For(fittingBrick, shape, requirables) : assembler.ForTopBottom(fittingBrick, shape, requirables);
        }

        public static IPositionedSteelBrick ForCrossAngles(this StartConnectorAssembler assembler, IOrientablePassingSteelBrick fittingBrick, StartShape shape, params IRequirable[] requirables)
        {
            IPositionedSteelBrick chains;
            // Uses fixed positionings instead of the brick's own. A lonely, normally oriented
            // brick uses FirstSide and a lonely brick of the other orientation uses SecondSide,
            // both with the shape on top only. A brick that is not lonely uses FirstSide with the
            // shape on top and bottom.
            if (fittingBrick.IsLonely() && fittingBrick.IsNormalOriented)
            {
                chains = assembler.GetBrickChainFor(Positioning.FirstSide, shape, StartShape.None, StartShape.None, StartShape.None);
            }
            else if (fittingBrick.IsLonely() && !fittingBrick.IsNormalOriented)
            {
                chains = assembler.GetBrickChainFor(Positioning.SecondSide, shape, StartShape.None, StartShape.None, StartShape.None);
            }
            else
            {
                chains = assembler.GetBrickChainFor(Positioning.FirstSide, shape, shape, StartShape.None, StartShape.None);
            }

            if (requirables.Length > 0)
            {
                chains?.DemandOneOf(requirables);
            }

            return chains;
        }

        public static IPositionedSteelBrick ForSideplates(this StartConnectorAssembler assembler, IPositionedSteelBrick fittingBrick, StartShape shape, params IRequirable[] requirables)
        {
            return fittingBrick.IsLonely() ? assembler.For(fittingBrick, shape, requirables) : assembler.ForTopBottom(fittingBrick, shape, requirables);
        }

        public static IPositionedSteelBrick For(this StartConnectorAssembler assembler, IPositionedSteelBrick fittingBrick, StartShape shape, params IRequirable[] requirables)
        {
            // Defaults to the top slot.
            return assembler.For(fittingBrick, RelativePositioning.Top, shape, requirables);
        }

        public static IPositionedSteelBrick For(this StartConnectorAssembler assembler, IPositionedSteelBrick fittingBrick, RelativePositioning positioning, StartShape shape, params IRequirable[] requirables)
        {
            IPositionedSteelBrick chains;
            switch(positioning)
            {
                case RelativePositioning.Top:
                    chains = assembler.GetBrickChainFor(fittingBrick.Positioning, shape, StartShape.None, StartShape.None, StartShape.None);
                    break;
                case RelativePositioning.Bottom:
                    chains = assembler.GetBrickChainFor(fittingBrick.Positioning, StartShape.None, shape, StartShape.None, StartShape.None);
                    break;
                case RelativePositioning.Right:
                    chains = assembler.GetBrickChainFor(fittingBrick.Positioning, StartShape.None, StartShape.None, shape, StartShape.None);
                    break;
                case RelativePositioning.Left:
                    chains = assembler.GetBrickChainFor(fittingBrick.Positioning, StartShape.None, StartShape.None, StartShape.None, shape);
                    break;
                default:
                    // Any other value, such as a number cast to the enum without a matching
                    // member, throws.
                    throw new System.ArgumentException($"Invalid relative positioning '{positioning}'");
            }

            // DemandOneOf is skipped for an empty requirables array and for a null chain.
            if (requirables.Length > 0)
            {
                chains?.DemandOneOf(requirables);
            }

            return chains;
        }
    }
}
