using System;

namespace Dravarix.Base.Addin.Elements
{
    /// <summary>
    ///     All objects managed by the surveying application.
    /// </summary>
    public interface IAddinElement : IEquatable<IAddinElement>
    {
        IElementIdentifier ElementIdentifier { get; }

        /// <summary>
        ///     Name of the Element. Will be null if no name was set or is not supported.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        ///     Indicates if this Element has its own name different to the object's one.
        /// </summary>
        bool IsNamed { get; }

        /// <summary>
        ///     Checks if this element exists inside the surveying app and returns false if it doesn't or is invalid.
        /// </summary>
        /// <returns> True if this element exists inside the surveying app, false if it is not the current one anymore. </returns>
        bool IsValid { get; }

        /// <summary>
        ///     True if this element is not read-only; False if it cannot be modified.
        /// </summary>
        bool IsWritable { get; }

        /// <summary>
        ///     Removes this element from the database it belongs to.
        /// </summary>
        void Delete();
    }
}
