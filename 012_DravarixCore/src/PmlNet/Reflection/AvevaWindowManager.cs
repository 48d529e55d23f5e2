/*
 * Wraps the host's IWindowManager and reads its Enabled, MainForm and StatusBar properties by
 * reflection.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using Dravarix.Base.Utils.App;

namespace Dravarix.Core.PmlNet.Reflection
{
    public class AvevaWindowManager : WrappedClass
    {
        internal static readonly Type WindowManagerType =
            ReflectionHelper.GetType(AvevaAssemblies.ApplicationFrameworkPresentation, "IWindowManager");

        private static readonly PropertyInfo EnabledProperty = WindowManagerType.GetProperty("Enabled");

        private static readonly PropertyInfo MainFormProperty = WindowManagerType.GetProperty("MainForm");

        private static readonly PropertyInfo StatusBarProperty = WindowManagerType.GetProperty("StatusBar");

        public AvevaWindowManager(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Unboxing a null property value to bool throws NullReferenceException.
        /// </summary>
        public bool Enabled => (bool)EnabledProperty.GetValue(Object);

        public Form MainForm => (Form)MainFormProperty.GetValue(Object);

        /// <summary>
        /// Each access reads the property again and builds a new AvevaStatusBar wrapper.
        /// </summary>
        public AvevaStatusBar AvevaStatusBar => new AvevaStatusBar(StatusBarProperty.GetValue(Object));
    }
}
