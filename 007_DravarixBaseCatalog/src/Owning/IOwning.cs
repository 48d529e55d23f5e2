/*
 * Describes what an element is attached to. OwningType has four distinct values; Regular, Beam and
 * ProfilePhysical are aliases of Section. An owning exposes its connection side, element,
 * orientation, optional profile and P-lines, gives touch points per P-line identifier, and can
 * check itself for validity. The steel branch adds a joint, while the pipe branch adds no members.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using System;

namespace Dravarix.Base.Catalog.Owning
{
    public enum OwningType
    {
        /// <summary>
        /// Section is 0, so default(OwningType) is Section and not None, which is 2.
        /// </summary>
        Section,
        Wall,
        None,
        IfcProxy,

        Regular = Section,
        Beam = Section,
        ProfilePhysical = Section,
    }

    public interface IOwning
    {
        ConnectionSide Side { get; }

        OwningType Type { get;  }
         
        IAddinElement Element { get; }

        IOrientation Orientation { get; }

        IProfile ProfileOrNull { get; }

        IPLines PLines { get; }
         
        IPosition GetTouchOn(IPLineIdentifier identifier);
         
        bool IsValid();
    }

    public interface ISteelOwning : IOwning
    {
        IAddinJointElement Joint { get; }
    }

    public interface IPipeOwning : IOwning
    {
    }
}
