/*
 * Base for ownings whose owner is a wall, with Type fixed to Wall and no profile. Subclasses
 * supply the orientation and the touch point, and they must assign WallFace in their constructors,
 * because Element and ToString read it.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using System;

namespace Dravarix.Base.Catalog.Owning
{
    internal abstract class WallOwning : IOwning
    {
        public abstract IOrientation Orientation { get; }

        public abstract IPosition GetTouchOn(IPLineIdentifier identifier);

        protected WallOwning(IAddinWallElement wall)
        {
            Wall = wall;
            Type = OwningType.Wall;
        }

        protected IAddinWallElement Wall { get; set; }

        protected IWallFace WallFace { get; set; }

        public ConnectionSide Side { get; protected set; }

        public OwningType Type { get; }

        /// <summary>
        /// The element is taken from the chosen face, not from Wall.
        /// </summary>
        public IAddinElement Element => WallFace.Element;

        public IProfile? ProfileOrNull => null;

        /// <summary>
        /// Walls have no pLines, so callers must check Type before reading PLines.
        /// </summary>
        public IPLines PLines => throw new InvalidOperationException("Wall Ownings do not have any pLines");

        public bool IsValid()
        {
            // Validity depends on the wall only, not on the face.
            return Wall.IsUsable();
        }

        public override string ToString()
        {
            return Element.Name;
        }
    }
}
