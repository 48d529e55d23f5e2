/*
 * A catalog brick for steelwork that carries base data, an identifier, a brick type and an
 * absolute Positioning. It also holds a settable Build delegate that produces fitting data from an
 * ISteelBrickBuildContext. The data constructor takes its caption from the identifier and exposes
 * the data's states as provided states. The copy constructor copies the four stored values but not
 * Build.
 */
using System;
using System.Drawing;
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Steelwork
{
    public class BuildableSteelBrick : Brick, IBuildableSteelBrick
    {
        /// <summary>
        /// Copies the identifier, data, type and positioning. Build is not assigned, so a copy
        /// starts with Build null until it is set again.
        /// </summary>
        protected BuildableSteelBrick(BuildableSteelBrick source) : base(source)
        {
            IdentifierOrNull = source.IdentifierOrNull;
            Data = source.Data;
            BrickType = source.BrickType;
            Positioning = source.Positioning;
        }

        /// <summary>
        /// Reads identifier.Caption and data.States, so neither may be null here, whatever the
        /// property name IdentifierOrNull suggests.
        /// </summary>
        protected BuildableSteelBrick(IBaseData data, IIdentifier identifier, BrickType brickType, Positioning positioning)
            : base(identifier.Caption)
        {
            IdentifierOrNull = identifier;
            Data = data;
            BrickType = brickType;
            Positioning = positioning;
            // Exposes the states of the base data as states that this brick provides.
            ProvidedStates.Add(data.States);
        }

        public IIdentifier IdentifierOrNull { get; }

        public IBaseData Data { get; }

        public BrickType BrickType { get; }

        public Positioning Positioning { get; }

        /// <summary>
        /// Stays null until a caller assigns it.
        /// </summary>
        public Func<ISteelBrickBuildContext, IAddinFittingData> Build { get; set; }

        #region IPicturedBrick

        /// <summary>
        /// Reads Data.GetPic each time it is accessed, so it always returns the data's current
        /// delegate.
        /// </summary>
        public Func<Bitmap> GetPic => Data.GetPic;

        #endregion
    }
}
