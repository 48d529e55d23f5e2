using System;

namespace Dravarix.Base.Addin.Elements
{
    public interface IElementIdentifier : IEquatable<IElementIdentifier>
    {
        /// <summary>
        ///     The provided object's ID.
        /// </summary>
        string Id { get; }

        /// <summary>
        ///     The provided object's caption.
        /// </summary>
        string Caption { get; }
    }
}
