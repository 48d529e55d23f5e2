/*
 * Wraps a host ButtonTool instance and exposes its ToolClick event through an event function
 * manager bound to that instance.
 */
using System;

using Dravarix.Base.Utils.App;

namespace Dravarix.Core.PmlNet.Reflection
{
    public class AvevaButtonTool : WrappedClass
    {
        public static Type Type { get; } =
            ReflectionHelper.GetType(AvevaAssemblies.ApplicationFrameworkPresentation, "ButtonTool");

        /// <summary>
        /// Declared after Type because static initializers run in textual order and this lookup
        /// needs Type resolved.
        /// </summary>
        private static InstanceEvent ToolClickEvent { get; } =
            ReflectionHelper.CreateInstanceEvent(Type, "ToolClick");

        private readonly InstanceEventFuncManager _toolClickEventFuncManager;

        public AvevaButtonTool(object obj) : base(obj)
        {
            _toolClickEventFuncManager = new InstanceEventFuncManager(Object, ToolClickEvent);
        }

        public IEventFuncManager ToolClick => _toolClickEventFuncManager;
    }
}
