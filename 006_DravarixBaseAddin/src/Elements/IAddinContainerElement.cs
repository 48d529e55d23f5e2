using System;
using System.Collections.Generic;

namespace Dravarix.Base.Addin.Elements
{
    /// <summary>
    ///     IAddinElement that contains several other IAddinElements as members.
    /// </summary>
    public interface IAddinContainerElement : IAddinElement, IEquatable<IAddinElement>
    {
        IEnumerable<IAddinElement> Members { get; }
    }
}
