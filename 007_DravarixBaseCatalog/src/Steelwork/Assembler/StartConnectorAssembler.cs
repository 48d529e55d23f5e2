using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Steelwork.Assembler
{
    /// <summary>
    /// Assembles Bricks for start connectors to build brick chains based on the shape of the multiple positioned pieces.
    /// With a registered start connector instance per shape per positioning.
    /// See GetBrickChainFor, to see how to build brick chains for each positioning deriving from shape-wise registered connectors.
    /// </summary>
    public class StartConnectorAssembler
    {
        private readonly List<Func<Positioning, RelativePositioning, IState>> _stateFactories = new List<Func<Positioning, RelativePositioning, IState>>();
        private IDictionary<StartShape, IBaseData> DataRegistry { get; } = new Dictionary<StartShape, IBaseData>();
        private IDictionary<StartShape, IDictionary<Positioning, IPositionedSteelBrickInstanceProvider>> BrickRegistry { get; } = new Dictionary<StartShape, IDictionary<Positioning, IPositionedSteelBrickInstanceProvider>>();

        /// <summary>
        /// Creates a new assembler without regards to the main profile (positioning top/bottom/first/second).
        /// </summary>
        /// <param name="family"></param>
        /// <param name="startBrick"></param>
        /// <param name="stateFactories">Variable-independant states that should be added to all bricks</param>
        public StartConnectorAssembler(IFamily family, StartBrick startBrick, IEnumerable<Func<Positioning, RelativePositioning, IState>> stateFactories = null)
        {
            Family = family;
            StartBrick = startBrick;

            if (stateFactories != null)
            {
                _stateFactories.AddRange(stateFactories);
            }
        }

        private IFamily Family { get; }
        private StartBrick StartBrick { get; }

        /// <summary>
        /// Register a start connector for a specific shape. The positionings of the generated bricks represent the connector pieces.
        /// </summary>
        /// <param name="data"></param>
        public void Register(StartConnectorData data)
        {
            var shape = data.Shape;

            if (DataRegistry.TryGetValue(shape, out var oldData))
            {
                DravarixLog.Error($"{nameof(StartConnectorAssembler)} of family {Family} already contains shape {shape} with {oldData} when registering {data}");
                return;
            }

            DataRegistry[shape] = data;
            BrickRegistry[shape] = CreateBricksFor(data, shape);
        }

        private AssemblyStartConnectorBrick CreateBrickFor(IBaseData data, StartShape shape, Positioning positioning)
        {
            var identifier = ConnectorIdentifiers.Get(data, Family, shape.ToPieces(), positioning);
            return new AssemblyStartConnectorBrick(data, identifier, BrickType.Lonely, positioning, shape);
        }

        /// <summary>
        /// Instantiate all four bricks (regardless the positioning).
        /// </summary>
        /// <param name="data"></param>
        /// <param name="shape"></param>
        /// <returns></returns>
        private IDictionary<Positioning, IPositionedSteelBrickInstanceProvider> CreateBricksFor(IBaseData data, StartShape shape)
        {
            return new Dictionary<Positioning, IPositionedSteelBrickInstanceProvider>
            {
                {Positioning.Top, CreateBrickFor(data, shape, Positioning.Top)},
                {Positioning.Bottom, CreateBrickFor(data, shape, Positioning.Bottom)},
                {Positioning.FirstSide, CreateBrickFor(data, shape, Positioning.FirstSide)},
                {Positioning.SecondSide, CreateBrickFor(data, shape, Positioning.SecondSide)}
            };
        }

        /// <summary>
        /// Build the brick chain based on the shape, the fitting positioning and all four shapes.
        /// </summary>
        /// <param name="fittingPositioning">Positioning of the fitting</param>
        /// <param name="topShape">Shape of the piece above the fitting</param>
        /// <param name="bottomShape">Shape of the piece below the fitting</param>
        /// <param name="rightShape">Shape of the piece right of the fitting</param>
        /// <param name="leftShape">Shape of the piece left of the fitting</param>
        /// <returns></returns>
        public IPositionedSteelBrick GetBrickChainFor(Positioning fittingPositioning, StartShape topShape, StartShape bottomShape, StartShape rightShape, StartShape leftShape)
        {
            var bricks = new List<IPositionedSteelBrick>();

            if (TryGetBrick(fittingPositioning, topShape, RelativePositioning.Top, out var brick))
            {
                bricks.Add(brick);
            }
            if (TryGetBrick(fittingPositioning, bottomShape, RelativePositioning.Bottom, out brick))
            {
                bricks.Add(brick);
            }
            if (TryGetBrick(fittingPositioning, rightShape, RelativePositioning.Right, out brick))
            {
                bricks.Add(brick);
            }
            if (TryGetBrick(fittingPositioning, leftShape, RelativePositioning.Left, out brick))
            {
                bricks.Add(brick);
            }

            var lastBrick = bricks.FirstOrDefault();
            lastBrick?.AddPredecessor(StartBrick);
            var currentBrick = lastBrick;

            for (var i = 1; i < bricks.Count; i++)
            {
                var newBrick = bricks[i];
                newBrick.AddPredecessor(currentBrick);
                currentBrick = newBrick;
            }

            return bricks.LastOrDefault();
        }

        /// <summary>
        /// Get the brick instance of the shape for the positioning relative to the main positioning. (e.g. Positioning: Bottom relative to a main Positioning: Bottom is the Top part of the shape
        /// relative to a main Positioning First is the Left part of the shape)
        /// Missing bricks are logged as errors and return false.
        /// </summary>
        /// <param name="fittingPositioning"></param>
        /// <param name="shape"></param>
        /// <param name="connectorPositioning"></param>
        /// <param name="brick"></param>
        /// <returns></returns>
        protected virtual bool TryGetBrick(Positioning fittingPositioning, StartShape shape, RelativePositioning connectorPositioning, out IPositionedSteelBrick brick)
        {
            var absolutePositioning = connectorPositioning.ToAbsolute(fittingPositioning);
            brick = null;

            if (shape == StartShape.None)
            {
                return false;
            }

            if (!BrickRegistry.TryGetValue(shape, out var map))
            {
                DravarixLog.Error($"Missing Shape {shape} in {Family} assembler.");
                return false;
            }

            if (!map.TryGetValue(absolutePositioning, out var provider))
            {
                DravarixLog.Error($"Missing brick for Positioning {connectorPositioning} in Shape {shape} in {Family} assembler");
                return false;
            }

            brick = provider.GetBrickInstance();
            AddBrickStates(brick, connectorPositioning);
            return true;
        }

        /// <summary>
        /// Wrap all nonVariable states based on the positioning in a variable state and add them to the brick.
        /// </summary>
        /// <param name="brick"></param>
        /// <param name="connectorPositioning"></param>
        private void AddBrickStates(IPositionedSteelBrick brick, RelativePositioning connectorPositioning)
        {
            var brickPositioning = brick.Positioning;
            brick.ProvidedStates.Add(
                StartConnectorProperties.DistanceToFirstProxy.For(brickPositioning).GetState(StartConnectorProperties.DistanceToFirst.For(connectorPositioning), StartConnectorProperties.DistanceToFirstForAll),
                StartConnectorProperties.DistanceToSecondProxy.For(brickPositioning).GetState(StartConnectorProperties.DistanceToSecond.For(connectorPositioning), StartConnectorProperties.DistanceToSecondForAll),
                StartConnectorProperties.DistanceToThirdProxy.For(brickPositioning).GetState(StartConnectorProperties.DistanceToThird.For(connectorPositioning), StartConnectorProperties.DistanceToThirdForAll),
                StartConnectorProperties.WidthMovementProxy.For(brickPositioning).GetState(StartConnectorProperties.WidthMovement.For(connectorPositioning), StartConnectorProperties.WidthMovementForAll),
                StartConnectorProperties.ExplicitSpanProxy.For(brickPositioning).GetState(StartConnectorProperties.ExplicitSpan.For(connectorPositioning), StartConnectorProperties.ExplicitSpanForAll),
                StartConnectorProperties.AdditionalSpanProxy.For(brickPositioning).GetState(StartConnectorProperties.AdditionalSpan.For(connectorPositioning), StartConnectorProperties.AdditionalSpanForAll),
                AttachedProperties.PlateThicknessProxy.For(brickPositioning).GetState(AttachedProperties.PlateThickness.For(connectorPositioning), AttachedProperties.PlateThicknessForAll)
            );

            foreach (var stateFactory in _stateFactories)
            {
                brick.ProvidedStates.Add(stateFactory(brickPositioning, connectorPositioning));
            }
        }
    }
}
