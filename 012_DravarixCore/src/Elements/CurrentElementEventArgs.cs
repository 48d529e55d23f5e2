namespace Dravarix.Core.Elements
{
    using Aveva.Core.Database;
    using System;

    /// <summary>
    /// Wrapper for GlobalElement to be send within EventArgs
    /// </summary>
    public class CurrentElementEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the default global element
        /// </summary>
        public static CurrentElementEventArgs Default
        {
            get { return new CurrentElementEventArgs(PmlNet.Current.Element); }
        }

        /// <summary>
        /// Gets the wrapped global element
        /// </summary>
        public IElement CurrentElement { get; }

        internal CurrentElementEventArgs(DbElement currentElement) : this(AvevaElementFactory.GetOrNull(currentElement)) { }

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="currentElement"></param>
        public CurrentElementEventArgs(IElement currentElement)
        {
            CurrentElement = currentElement ?? throw new ArgumentNullException(nameof(currentElement));
        }
    }
}
