using System;
using System.Collections.Generic;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Base.Catalog.Steelwork.Assembler
{
    /// <summary>
    /// Assembles Bricks to build brick chains based on the shape of the multiple positioned pieces, with respect to the main profile.
    /// With a registered start connector instance per shape per top/bottom or side positioning.
    /// </summary>
    public class ProfileStartConnectorAssembler : StartConnectorAssembler
    {
        private readonly ProfileSideProperty _requiredSideProperty;

        /// <summary>
        /// Create a new assembler with given main profile brick.
        /// </summary>
        /// <param name="family"></param>
        /// <param name="startBrick"></param>
        /// <param name="requiredSideProperty"></param>
        /// <param name="stateFactories">Variable-independant states that should be added to all bricks</param>
        public ProfileStartConnectorAssembler(IFamily family, StartBrick startBrick, ProfileSideProperty requiredSideProperty, IEnumerable<Func<Positioning, RelativePositioning, IState>> stateFactories = null) : base(family, startBrick, stateFactories)
        {
            _requiredSideProperty = requiredSideProperty ?? throw new ArgumentNullException(nameof(requiredSideProperty));
        }

        /// <summary>
        /// Get the brick instance of the shape for the positioning relative to the main positioning. (e.g. Positioning: Bottom relative to a main Positioning: Top is the Bottom part of the shape)
        /// Forwards the required side property for the given brick positioning.
        /// Missing bricks are logged as errors and return false.
        /// </summary>
        /// <param name="attachPositioning"></param>
        /// <param name="shape"></param>
        /// <param name="positioning"></param>
        /// <param name="brick"></param>
        /// <returns></returns>
        protected override bool TryGetBrick(Positioning attachPositioning, StartShape shape, RelativePositioning positioning, out IPositionedSteelBrick brick)
        {
            if (!base.TryGetBrick(attachPositioning, shape, positioning, out brick))
            {
                return false;
            }

            IRequirable requiredSideProperty;
            switch (brick.Positioning)
            {
                case Positioning.Top:
                    requiredSideProperty = _requiredSideProperty.OnAttachedAtTop;
                    break;
                case Positioning.Bottom:
                    requiredSideProperty = _requiredSideProperty.OnAttachedAtBottom;
                    break;
                case Positioning.FirstSide:
                    requiredSideProperty = _requiredSideProperty.OnAttachedAtFirstSide;
                    break;
                case Positioning.SecondSide:
                    requiredSideProperty = _requiredSideProperty.OnAttachedAtSecondSide;
                    break;
                default:
                    throw new ArgumentException($"Invalid positioning '{positioning}'");
            }
            brick.Demand(requiredSideProperty);

            return true;
        }
    }
}
