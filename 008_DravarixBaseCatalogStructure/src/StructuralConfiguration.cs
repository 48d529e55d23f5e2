/*
 * Holds a settable function that creates detection tasks for an element and a line. When no
 * function has been set, GetDetectionTask logs an error and returns null, so callers must handle
 * null.
 */
using System;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Structure.Section;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Structure
{
    public static class StructuralConfiguration
    {
        /// <summary>
        /// The getter is private, so outside code can only reach the function through
        /// GetDetectionTask.
        /// </summary>
        public static Func<IAddinElement, IUnboundedLine, IDetectionTask> GetDetectionTaskFunc { private get; set; }

        public static IDetectionTask GetDetectionTask(IAddinElement element, IUnboundedLine line)
        {
            if (GetDetectionTaskFunc == null)
            {
                DravarixLog.Error("No Detection Task Function set, errors will most likely follow."); 
                return null;
            }
            return GetDetectionTaskFunc(element, line);
        }
    }
}
