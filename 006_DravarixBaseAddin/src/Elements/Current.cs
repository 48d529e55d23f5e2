using System;
using System.Collections.Generic;

namespace Dravarix.Base.Addin.Elements
{
    /// <summary>
    ///     In context of the currently open model (or equivalent drawing), get or set the element
    ///     that is currently focused.
    /// </summary>
    public static class Current
    {
        public static IList<ICurrentElementChangedHandler> CurrentElementChangedHandlers { get; } = new List<ICurrentElementChangedHandler>();

        public static event EventHandler<CurrentElementEventArgs> ElementChanged
        {
            add
            {
                foreach (var handler in CurrentElementChangedHandlers)
                {
                    handler.ElementChanged += value;
                }
            }
            remove
            {
                foreach (var handler in CurrentElementChangedHandlers)
                {
                    handler.ElementChanged -= value;
                }
            }
        }

        /// <summary>
        /// Delegate to set the current element.
        /// </summary>
        public static Action<IAddinElement> SetCurrent { private get; set; }

        /// <summary>
        /// Delegate to get the current element.
        /// </summary>
        public static Func<IAddinElement> GetCurrent { private get; set; }

        /// <summary>
        ///     Get or set the current element.
        /// </summary>
        public static IAddinElement Element
        {
            get => GetCurrent();
            set => SetCurrent(value);
        }
    }
}
