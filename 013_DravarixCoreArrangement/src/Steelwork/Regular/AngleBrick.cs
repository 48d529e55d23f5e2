/*
 * Defines a regular steel brick tied to one side, which either registers a new identifier built
 * from its type, positioning and side or reuses an identifier it is given; both paths fix the
 * sub-positioning to Side.
 */
using System;
using System.Drawing;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Core.Arrangement.Steelwork.Regular
{
    public class AngleBrick : RegularSteelBrick
    {
        /// <summary>
        /// Static because it runs inside the base-constructor argument list, before the instance
        /// exists. The key joins idExtension, the brick type's extension, an underscore, then the
        /// positioning and side shortcuts; the caption appends the side-specific angle caption in
        /// parentheses to data.Caption.
        /// </summary>
        private static IIdentifier AddIdentifier(IBaseData data, IFamily family,
            BrickType brickType, Positioning positioning, SidePositioning side, Func<Image> getPic, string idExtension)
        {
            return Identification.AddIdentifier(data, family, idExtension + brickType.ToIdExtension() + "_" +
                positioning.GetShortcut() + side.GetShortcut(), data.Caption + " (" +
                positioning.GetAngleCaption(side) + ")", getPic);
        }

        public SidePositioning Side
        {
            get;
        }

        internal AngleBrick(IBaseData data, IFamily family, BrickType brickType, Positioning positioning,
            SidePositioning side, Func<Image> getPic, string idExtension = "") : base(data,
            AddIdentifier(data, family, brickType, positioning, side, getPic, idExtension),
            brickType, positioning, SubPositioning.Side)
        {
            Side = side;
        }

        /// <summary>
        /// Reuses an already registered identifier, so nothing new is registered and the side is
        /// stored only on this instance.
        /// </summary>
        internal AngleBrick(IBaseData data, BrickType brickType, Positioning positioning, SidePositioning side,
            IIdentifier identifier) : base(data, identifier, brickType, positioning, SubPositioning.Side)
        {
            Side = side;
        }
    }
}
