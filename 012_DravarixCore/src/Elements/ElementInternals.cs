using Dravarix.Base.Addin.Elements;
using System;
using System.Runtime.InteropServices;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements
{
    internal static class ElementInternals
    {
        /// <summary>
        /// Enforces that the member of an element is "current" and subject to setting and getting values.
        /// Returns <c>true</c> if this succeeded.
        /// The member remains current until another member is made current or an update takes place.
        /// </summary>
        /// <param name="elem"><see cref="DB_Element"/></param>
        [DllImport("Core.dll", EntryPoint = "?elGoto@DB_Element@@QBE_NXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern unsafe bool elGoto(void* elem);

        public static unsafe bool InternalGotoElement(IElement elem)
        {
            // Unusable elements are rejected before the native pointer is fetched.
            if (!elem.IsUsable()) throw new ArgumentException(nameof(elem));

            // The cast assumes every usable IElement given here is an Element; any other type
            // throws InvalidCastException.
            DbElement dbElement = ((Element)elem).DbElement;
            // bcos it's internal class... and dbElement is a DbObject
            return elGoto(System.Reflection.Pointer.Unbox(dbElement.GetType().InvokeMember("CoreValue",
                           System.Reflection.BindingFlags.Public
                           | System.Reflection.BindingFlags.NonPublic
                           | System.Reflection.BindingFlags.Instance
                           | System.Reflection.BindingFlags.InvokeMethod, null, dbElement, new object[0])));
        }
    }
}
