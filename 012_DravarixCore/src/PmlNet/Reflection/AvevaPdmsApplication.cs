/*
 * Exposes the host application's static BeforeFinished and Finished events, each resolved once by
 * reflection and wrapped in an event function manager handed out by the two properties.
 */
using System;

using Dravarix.Base.Utils.App;

namespace Dravarix.Core.PmlNet.Reflection
{
    public static class AvevaPdmsApplication
    {
        private static readonly Type Type =
            ReflectionHelper.GetType(AvevaAssemblies.Core, "PdmsApplication");
        /// <summary>
        /// Order matters: static initializers run top to bottom, so Type must be set before the
        /// events and each event before its manager.
        /// </summary>
        private static readonly StaticEvent BeforeFinishedEvent =
            ReflectionHelper.CreateStaticEvent(Type, "BeforeFinished");
        private static readonly StaticEventFuncManager BeforeFinishedEventFuncManager =
            new StaticEventFuncManager(BeforeFinishedEvent);
        private static readonly StaticEvent FinishedEvent =
            ReflectionHelper.CreateStaticEvent(Type, "Finished");
        private static readonly StaticEventFuncManager FinishedEventFuncManager =
            new StaticEventFuncManager(FinishedEvent);

        public static IEventFuncManager BeforeFinished => BeforeFinishedEventFuncManager;
        public static IEventFuncManager Finished => FinishedEventFuncManager;
    }
}
