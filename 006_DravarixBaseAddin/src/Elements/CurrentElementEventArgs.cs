using System;

namespace Dravarix.Base.Addin.Elements
{
    public class CurrentElementEventArgs : EventArgs
    {
        /// <summary>
        ///     Event arguments that represent a change in selection of the current element.
        /// </summary>
        /// <param name="currentElement">
        ///     Currently selected surveying element. May be of any type or
        ///     invalid but must not be null.
        /// </param>
        public CurrentElementEventArgs(IAddinElement currentElement)
        {
            CurrentElement = currentElement ?? throw new ArgumentNullException("currentElement");
        }

        /// <summary>
        ///     Create this event's EventArgs with the currently selected DravarixElement.
        /// </summary>
        public static CurrentElementEventArgs Default
        {
            get { return new CurrentElementEventArgs(Current.Element); }
        }

        /// <summary>
        ///     Currently selected surveying element. May be of any type or
        ///     invalid but must not be null.
        /// </summary>
        public IAddinElement CurrentElement { get; }
    }
}
