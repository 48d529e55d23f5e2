/*
 * Raises current-element change events, which Current forwards to subscribers.
 */
using System;

namespace Dravarix.Base.Addin.Elements
{
    public interface ICurrentElementChangedHandler
    {
        event EventHandler<CurrentElementEventArgs> ElementChanged;
    }
}
