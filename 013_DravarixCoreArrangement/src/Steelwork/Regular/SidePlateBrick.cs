/*
 * Regular steel brick for a side plate on the first or second side. The constructor adds an
 * identifier for the family built from brick type, positioning and sub-positioning, then demands
 * the matching side-aligned connection property.
 */
using System;
using System.Drawing;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Preferences;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Identification;

namespace Dravarix.Core.Arrangement.Steelwork.Regular
{
    public class SidePlateBrick : RegularSteelBrick
    {
        /// <summary>
        /// The id is idExtension + brickType.ToIdExtension() + "_" + positioning shortcut +
        /// sub-positioning shortcut. The description is itemDescription, or family.Caption when
        /// that is null, followed by the side caption in parentheses.
        /// </summary>
        private static IIdentifier AddIdentifier(IFamily family, BrickType brickType,
                                                 Positioning positioning, SubPositioning subPositioning,
                                                 Func<Image> getPic, string idExtension, string itemDescription = null)
        {
            return Dravarix.Base.Catalog.Identification.Identification.AddIdentifier(family,
                                                                idExtension + brickType.ToIdExtension() + "_" + positioning.GetShortcut() +
                                                                subPositioning.GetShortcut(),
                                                                (itemDescription ?? family.Caption) + " (" + positioning.GetSideCaption(subPositioning) + ")", getPic);
        }

        /// <summary>
        /// data.Caption is passed as itemDescription, so the family caption is used only when
        /// data.Caption is null.
        /// </summary>
        internal SidePlateBrick(IBaseData data, IFamily family, BrickType brickType,
                                Positioning positioning, SubPositioning subPositioning,
                                Func<Image> getPic, string idExtension = "")
            : base(data, AddIdentifier(family, brickType, positioning, subPositioning, getPic, idExtension, data.Caption),
                   brickType, positioning, subPositioning)
        {
            // Any positioning other than FirstSide or SecondSide throws, but only after the
            // base-call argument has already added the identifier.
            switch (positioning)
            {
                case Positioning.FirstSide:
                    Demand(SteelConnectionProperties.FirstSideAligned);
                    break;
                case Positioning.SecondSide:
                    Demand(SteelConnectionProperties.SecondSideAligned);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("positioning", positioning, "Only FirstSide and SecondSide allowed.");
            }
        }
    }
}
