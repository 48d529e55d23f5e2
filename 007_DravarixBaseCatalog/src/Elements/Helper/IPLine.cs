/*
 * Describes named lines on an element. An identifier pairs a string id with a ModelAxis and
 * defines equality; a line carries its owner, start and end positions and its directions. A
 * collection counts lines, looks them up by identifier, checks names, and exposes NA as its own
 * property.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Elements.Helper
{
    public interface IPLineIdentifier : IEquatable<IPLineIdentifier>
    {
        string PLineId { get; }

        ModelAxis PLineAxis { get; }
    }

    public interface IPLine
    {
        IAddinElement Owner { get; }

        IPLineIdentifier Identifier { get; }

        IPosition Start { get; }

        IPosition End { get; }

        IDirection ConnectionDirection { get; }

        IDirection SectionDirection { get; }

        IOrientation Orientation { get; }
    }

    public interface IPLines : IEnumerable<IPLine>
    {
        int Count { get; }

        IPLine NA { get; }

        bool Exists(string pLineName);

        bool ContainsAll(IEnumerable<string> pLineNames);

        IPLine this[IPLineIdentifier name] { get; }
    }
}
