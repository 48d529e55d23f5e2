/*
 * Add-in element that also exposes its position and orientation.
 */
using System;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Addin.Elements
{
    public interface IAddinOrientedElement : IAddinElement, IEquatable<IAddinElement>
    {
        IPosition Position { get; }

        IOrientation Orientation { get; }
    }
}
