/*
 * Wraps reflection handles so callers can invoke a method, or attach and detach an event handler,
 * without touching MethodInfo or EventInfo. The event wrappers turn an Action<object, EventArgs>
 * into a delegate of the event's own handler type. The two manager classes bind that operation to
 * a fixed target object, or to none for static events, behind IEventFuncManager.
 */
using System;
using System.Reflection;

namespace Dravarix.Base.Utils.App
{
    public class InstanceFunc
    {
        private readonly MethodInfo _funcInfo;
        public InstanceFunc(MethodInfo funcInfo)
        {
            _funcInfo = funcInfo;
        }

        public object Execute(object obj, params object[] args)
        {
            // Because the call goes through MethodInfo.Invoke, an exception thrown inside the
            // method arrives wrapped in a TargetInvocationException.
            return _funcInfo.Invoke(obj, args);
        }
    }

    public class StaticFunc: IStaticFunc
    {
        private readonly MethodInfo _funcInfo;
        public StaticFunc(MethodInfo funcInfo)
        {
            _funcInfo = funcInfo;
        }

        public object Execute(params object[] args)
        {
            // The target is null because the method is static.
            return _funcInfo.Invoke(null, args);
        }
    }

    public class InstanceEvent
    {
        private readonly EventInfo _eventInfo;

        public InstanceEvent(EventInfo eventInfo)
        {
            _eventInfo = eventInfo;
        }

        public void Add(object obj, Action<object, EventArgs> eventHandlerFunc)
        {
            // CreateDelegate rebinds the action's method and target to the event's handler type,
            // and throws ArgumentException if that method cannot bind to the handler type.
            var eventHandler = Delegate.CreateDelegate(_eventInfo.EventHandlerType, eventHandlerFunc.Target, eventHandlerFunc.Method);
            _eventInfo.GetAddMethod().Invoke(obj, new object[] { eventHandler });
        }

        public void Remove(object obj, Action<object, EventArgs> eventHandlerFunc)
        {
            // Removal builds a new delegate, and delegate equality compares target and method, so
            // passing the same action used in Add detaches that handler.
            var eventHandler = Delegate.CreateDelegate(_eventInfo.EventHandlerType, eventHandlerFunc.Target, eventHandlerFunc.Method);
            _eventInfo.GetRemoveMethod().Invoke(obj, new object[] { eventHandler });
        }
    }

    public class StaticEvent
    {
        private readonly EventInfo _eventInfo;
        public StaticEvent(EventInfo eventInfo)
        {
            _eventInfo = eventInfo;
        }

        public void Add(Action<object, EventArgs> eventHandlerFunc)
        {
            var eventHandler = Delegate.CreateDelegate(_eventInfo.EventHandlerType, eventHandlerFunc.Target, eventHandlerFunc.Method);
            // The add accessor of a static event is invoked with a null target.
            _eventInfo.GetAddMethod().Invoke(null, new object[] { eventHandler });
        }

        public void Remove(Action<object, EventArgs> eventHandlerFunc)
        {
            var eventHandler = Delegate.CreateDelegate(_eventInfo.EventHandlerType, eventHandlerFunc.Target, eventHandlerFunc.Method);
            _eventInfo.GetRemoveMethod().Invoke(null, new object[] { eventHandler });
        }
    }

    public class InstanceEventFuncManager : IEventFuncManager
    {
        /// <summary>
        /// The target object that every Add and Remove acts on.
        /// </summary>
        private readonly object _obj;
        private readonly InstanceEvent _instanceEvent;

        public InstanceEventFuncManager(object obj, InstanceEvent instanceEvent)
        {
            _obj = obj;
            _instanceEvent = instanceEvent;
        }

        public void Add(Action<object, EventArgs> eventHandlerFunc)
        {
            _instanceEvent.Add(_obj, eventHandlerFunc);
        }

        public void Remove(Action<object, EventArgs> eventHandlerFunc)
        {
            _instanceEvent.Remove(_obj, eventHandlerFunc);
        }
    }

    public class StaticEventFuncManager : IEventFuncManager
    {
        private readonly StaticEvent _staticEvent;
        public StaticEventFuncManager(StaticEvent staticEvent)
        {
            _staticEvent = staticEvent;
        }

        public void Add(Action<object, EventArgs> eventHandlerFunc)
        {
            _staticEvent.Add(eventHandlerFunc);
        }

        public void Remove(Action<object, EventArgs> eventHandlerFunc)
        {
            _staticEvent.Remove(eventHandlerFunc);
        }
    }
}
