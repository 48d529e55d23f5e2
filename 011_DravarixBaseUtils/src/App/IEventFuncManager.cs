/*
 * Adds and removes handler delegates that take a sender and event arguments.
 */
using System;

namespace Dravarix.Base.Utils.App
{
    public interface IEventFuncManager
    {
        void Add(Action<object, EventArgs> eventHandlerFunc);
        void Remove(Action<object, EventArgs> eventHandlerFunc);
    }
}
