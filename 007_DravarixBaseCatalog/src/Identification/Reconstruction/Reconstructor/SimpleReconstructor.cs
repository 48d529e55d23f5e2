using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor
{
    /// <summary>
    /// Simple reconstructor that doesn't check anything and returns the identifier of the registered brick back.
    /// </summary>
    public class SimpleReconstructor : BaseReconstructor, IReconstructionRegistry<IBuildablePipeBrick>, IReconstructionRegistry<IBuildableSteelBrick>
    {
        private SimpleReconstructor(IBlueprint blueprint)
            : base(blueprint, 1)
        {
        }

        private IIdentifier Identifier { get; set; }

        /// <summary>
        /// Creates a simple reconstructor for pipework.
        /// </summary>
        /// <param name="blueprint">The blueprint.</param>
        /// <returns>a instance of <see cref="SimpleReconstructor"/> for pipework</returns>
        /// <seealso cref="IBuildablePipeBrick" />
        public static IReconstructionRegistry<IBuildablePipeBrick> ForPipework(IBlueprint blueprint)
        {
            return new SimpleReconstructor(blueprint);
        }

        /// <summary>
        /// Creates a simple reconstructor for steelwork.
        /// </summary>
        /// <param name="blueprint">The blueprint.</param>
        /// <returns>a instance of <see cref="SimpleReconstructor"/> for steelwork</returns>
        /// <seealso cref="IBuildableSteelBrick" />
        public static IReconstructionRegistry<IBuildableSteelBrick> ForSteelwork(IBlueprint blueprint)
        {
            return new SimpleReconstructor(blueprint);
        }

        /// <summary>
        /// Registers the specified brick.
        /// </summary>
        /// <param name="brick">The brick.</param>
        public void Register(IBuildablePipeBrick brick)
        {
            RegisterBrick(brick);
        }

        /// <summary>
        /// Registers the specified brick.
        /// </summary>
        /// <param name="brick">The brick.</param>
        public void Register(IBuildableSteelBrick brick)
        {
            RegisterBrick(brick);
        }

        private void RegisterBrick(IDataBrick brick)
        {
            if (Identifier != null)
            {
                DravarixLog.Error($"Multiple registrations on {nameof(SimpleReconstructor)}: {Identifier} and {brick.IdentifierOrNull}");
            }
            Identifier = brick.IdentifierOrNull;
            if (Identifier == null)
            {
                DravarixLog.Error("Brick " + brick.Caption + " without valid identifier registered for reconstruction.");
            }
        }

        /// <summary>
        /// Reconstruction of an <see cref="IDataBrick" /> from one <see cref="IAddinDesignElement" />,
        /// The reconstructed brick is known from registration.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="elements">All supplied elements.</param>
        /// <param name="reconstructionData">The reconstruction data.</param>
        /// <returns>
        /// The registered <see cref="IIdentifier" /> if known, else <c>null</c>
        /// </returns>
        public override IIdentifier GetIdentifierOrNull(IAddinDesignElement element, IList<IAddinDesignElement> elements, IReconstructionData reconstructionData)
        {
            return Identifier;
        }
    }
}
