/*
 * Wraps a host StateButtonTool instance and hands out its ToolClick event as an event function
 * manager tied to that instance.
 */
using System;

using Dravarix.Base.Utils.App;

namespace Dravarix.Core.PmlNet.Reflection
{
    public class AvevaStateButtonTool : WrappedClass
    {
        public static Type Type { get; } =
            ReflectionHelper.GetType(AvevaAssemblies.ApplicationFrameworkPresentation, "StateButtonTool");

        /// <summary>
        /// Must follow Type, because static initializers run in textual order and the event lookup
        /// uses Type.
        /// </summary>
        private static InstanceEvent ToolClickEvent { get; } =
            ReflectionHelper.CreateInstanceEvent(Type, "ToolClick");

        private readonly InstanceEventFuncManager _toolClickEventFuncManager;

        public AvevaStateButtonTool(object obj) : base(obj)
        {
            _toolClickEventFuncManager = new InstanceEventFuncManager(Object, ToolClickEvent);
        }

        public IEventFuncManager ToolClick => _toolClickEventFuncManager;
    }
}
