/*
 * Holds up to four identifiers for the orientable passing bricks of one blueprint: a normal and an
 * inverted lonely one, a senior one and a junior one. Registration sorts each brick into one slot
 * by its brick type and orientation. Lookup picks a slot from the fitting's orientation and its
 * senior or junior role. ExpectedIdentifiers is fixed at four, one per slot.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork.Passing;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor
{
    public class OrientablePassingReconstructor : BaseReconstructor, IReconstructionRegistry<IOrientablePassingSteelBrick>
    {
        private OrientablePassingReconstructor(IBlueprint blueprint) : base(blueprint, 4)
        {
        }

        private IIdentifier Normal { get; set; }
        private IIdentifier Inverted { get; set; }
        private IIdentifier Senior { get; set; }
        private IIdentifier Junior { get; set; }

        public static IReconstructionRegistry<IOrientablePassingSteelBrick> ForOrientable(IBlueprint blueprint)
        {
            return new OrientablePassingReconstructor(blueprint);
        }

        /// <summary>
        /// Empties the four slots but leaves ExpectedIdentifiers at four.
        /// </summary>
        public void Clear()
        {
            Normal = null;
            Inverted = null;
            Senior = null;
            Junior = null;
        }

        public void Register(IOrientablePassingSteelBrick orientableBrick)
        {
            Register(orientableBrick, orientableBrick.BrickType, orientableBrick.IsNormalOriented);
        }

        private void Register(IDataBrick brick, BrickType brickType, bool isNormalOriented)
        {
            var identifier = brick.IdentifierOrNull;
            if (identifier == null)
            {
                DravarixLog.Error($"Brick {brick.Caption} without valid identifier registered for reconstruction.");
                return;
            }

            // Types are checked in the order Lonely, Senior, Junior, so a type partly in more than
            // one lands in the first slot matched. Registering into a filled slot replaces it
            // without a log entry.
            if (brickType.IsPartlyIn(BrickType.Lonely))
            {
                if (isNormalOriented)
                {
                    Normal = identifier;
                }
                else
                {
                    Inverted = identifier;
                }

                return;
            }

            if (brickType.IsPartlyIn(BrickType.Senior))
            {
                Senior = identifier;
                return;
            }

            if (brickType.IsPartlyIn(BrickType.Junior))
            {
                Junior = identifier;
                return;
            }

            DravarixLog.Error($"Unsupported BrickType for {brick.GetType()}: {brick.Caption} with {brickType}");
        }

        public override IIdentifier GetIdentifierOrNull(IAddinDesignElement element, IList<IAddinDesignElement> elements, IReconstructionData reconstructionData)
        {
            if (!(element is IAddinFittingElement fitting) || Blueprint == null)
            {
                return null;
            }

            // A normal-oriented fitting checks only for the senior role, and an inverted one
            // checks only for the junior role. Example: an inverted fitting that is junior returns
            // Junior, otherwise Inverted; an empty slot returns null.
            if (fitting.IsNormalOriented)
            {
                if (!ReconstructorUtils.IsSenior(element, elements, Blueprint))
                {
                    return Normal;
                }

                return Senior;
            }

            if (!ReconstructorUtils.IsJunior(element, elements, Blueprint))
            {
                return Inverted;
            }

            return Junior;
        }
    }
}
