/*
 * Wraps a host StatusBar instance and lets callers set its text by reflection; the property is
 * write-only.
 */
using System;
using System.Reflection;

using Dravarix.Base.Utils.App;

namespace Dravarix.Core.PmlNet.Reflection
{
    public class AvevaStatusBar : WrappedClass
    {
        private static readonly Type StatusBarType = 
            ReflectionHelper.GetType(AvevaAssemblies.ApplicationFrameworkPresentation, "StatusBar");

        /// <summary>
        /// Resolved after StatusBarType, since static initializers run in textual order.
        /// </summary>
        private static readonly PropertyInfo TextProperty = StatusBarType.GetProperty("Text");

        public AvevaStatusBar(object obj) : base(obj)
        {
        }

        public string Text
        {
            set { TextProperty.SetValue(Object, value); }
        }
    }
}
