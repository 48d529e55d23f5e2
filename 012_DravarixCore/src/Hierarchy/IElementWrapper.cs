using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;
using System;

namespace Dravarix.Core.Hierarchy
{
    /// <summary>
    ///     The role of <see cref="ElementBoundObject"/>, with the members it offers.
    /// </summary>
    public interface IElementWrapper
    {
        IElement Element { get; }
    }
}
