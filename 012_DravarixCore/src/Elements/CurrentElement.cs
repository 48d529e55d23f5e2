/*
 * Reads and sets the host's current element through a static Element property, swaps it
 * temporarily with WithCurrentElement, and forwards the host's change notifications to subscribers
 * through an instance event. The host event is attached only while at least one subscriber exists.
 * The add accessor, the remove accessor and the suppression path share one lock. Internal callers
 * switch the current element through a native goto call while the host handler is detached, so
 * subscribers see neither the switch nor the return. IgnoreNextCE is static state that links that
 * internal path to the event handler.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.InteropServices;

using Aveva.Core.Database;

using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Exceptions;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Elements
{
    /// <summary>
    /// Controls the current element. Because it uses <see cref="Aveva.Core.Database.CurrentElement"/>
    /// under the hood, changes must be done on the main thread (which is the only place you should
    /// change or listen to changes anyway - it will probably not work from a background thread).
    /// </summary>
    public class CurrentElement : ICurrentElementChangedHandler
    {
        /// <summary>
        /// Combined delegate of all subscribers; while it is non-null the host handler is attached,
        /// except inside IgnoringCurrentElementChangeEvents.
        /// </summary>
        private static EventHandler<Base.Addin.Elements.CurrentElementEventArgs> CurrentElementChangedHandler;

        /// <summary>
        /// Guards every attach and detach of OnCurrentElementChanged and every change to the
        /// subscriber delegate.
        /// </summary>
        private static readonly object EventHandlerLock = new object();

        /// <summary>
        /// Can be enabled to allow temporarily blocking all other events for currentelement
        /// changed. This is not a pattern the framework was designed to handle.
        /// </summary>
        public static bool BlockAllElementChangedEvents { get; set; } = false;

        /// <summary>
        /// Set by WithInternalCurrentElement to the element it returns to; the handler drops one
        /// event for that element, and any event that is not blocked clears the marker.
        /// </summary>
        private static DbElement IgnoreNextCE;

        internal static IAddinElement Element
        {
            get
            {
                DbElement currentElement = Aveva.Core.Database.CurrentElement.Element;
                if (currentElement == null || !currentElement.IsValid)
                {
                    return ElementFactory.GetOrNull("/*");
                }

                return AvevaElementFactory.GetOrNull(currentElement);
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                // The host element is found again by value.Name, so the value must carry a name
                // that DbElement.GetElement resolves.
                Aveva.Core.Database.CurrentElement.Element = DbElement.GetElement(value.Name);
            }
        }

        /// <summary>
        /// Private, so Instance is the only object; all state is static.
        /// </summary>
        private CurrentElement()
        {
        }

        /// <summary>
        /// The event handler for aveva CE.
        /// </summary>
        private static void OnCurrentElementChanged(object sender, CurrentElementChangedEventArgs e)
        {
            // Blocked events return before IgnoreNextCE is cleared, so the marker survives them.
            if (BlockAllElementChangedEvents)
            {
                return;
            }

            if (e.Element is null || !e.Element.IsValid)
            {
                // A null or invalid element is reported as whatever the Element getter returns,
                // which is the fallback lookup.
                CurrentElementChangedHandler?.Invoke(
                    sender, new Base.Addin.Elements.CurrentElementEventArgs(Element));
            }
            else
            {
                // The matching event is swallowed once: the marker is cleared and subscribers are
                // not called.
                if (e.Element.Equals(IgnoreNextCE))
                {
                    IgnoreNextCE = null;
                    return;
                }

                CurrentElementChangedHandler?.Invoke(
                    sender, new Base.Addin.Elements.CurrentElementEventArgs(AvevaElementFactory.GetOrNull(e.Element)));
            }

            IgnoreNextCE = null;
        }

        /// <summary>
        /// These are the 32-bit and 64-bit native entry points of the same goto call; elGoto picks
        /// one by pointer size.
        /// </summary>
        [DllImport("Core.dll", EntryPoint = "?elGoto@DB_Element@@QBE_NXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern unsafe bool elGoto32(void* elem);

        [DllImport("Core.dll", EntryPoint = "?elGoto@DB_Element@@QEBA_NXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern unsafe bool elGoto64(void* elem);

        internal static void IgnoringCurrentElementChangeEvents(Action action)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            // Detaches the handler so that changes made by action reach no subscriber.
            lock (EventHandlerLock)
            {
                Aveva.Core.Database.CurrentElement.CurrentElementChanged -= OnCurrentElementChanged;
            }

            try
            {
                action();
            }
            finally
            {
                lock (EventHandlerLock)
                {
                    // Reattaches only if subscribers remain, since some may have been added or
                    // removed while action ran; the add and remove accessors follow the same rule.
                    if (CurrentElementChangedHandler is not null)
                    {
                        Aveva.Core.Database.CurrentElement.CurrentElementChanged += OnCurrentElementChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Executes the body with the tempCe as current element, and afterwards restoring the
        /// previous current element.
        /// </summary>
        /// <param name="tempCe">The temporary current element.</param>
        /// <param name="body">The code to execute while the tempCe is active.</param>
        public static void WithCurrentElement(IAddinElement tempCe, Action body)
        {
            // An unusable tempCe skips body entirely, without an error.
            if (!tempCe.IsUsable())
            {
                return;
            }

            var previousCe = CurrentElement.Element;
            try
            {
                // Uses the public setter with the host handler left attached, unlike
                // WithInternalCurrentElement.
                CurrentElement.Element = tempCe;
                body?.Invoke();
            }
            finally
            {
                // The previous element is restored only if it is still usable after body has run.
                if (previousCe.IsUsable())
                {
                    CurrentElement.Element = previousCe;
                }
            }
        }

        internal static void WithInternalCurrentElement(IElement tempCE, Action action)
        {
            if (!tempCE.IsUsable())
            {
                throw new ArgumentException(nameof(tempCE));
            }

            IgnoringCurrentElementChangeEvents(() =>
            {
                // prevCe may be the getter's fallback element; the finally block restores it even
                // if action throws.
                var prevCe = CurrentElement.Element;
                // This is set only when prevCe is an Element; otherwise it is null and no event is
                // dropped.
                CurrentElement.IgnoreNextCE = (prevCe as Element)?.DbElement;
                CurrentElement.InternalGotoElement(tempCE);
                try
                {
                    action?.Invoke();
                }
                finally
                {
                    CurrentElement.InternalGotoElement(prevCe);
                }
            });
        }

        internal static void WithInternalCurrentElement(IElement tempCe, string pmlCommand)
        {
            // Runs a PML command with tempCe as current element, through the same detached-event
            // path.
            WithInternalCurrentElement(tempCe, () => PmlCommands.Run(pmlCommand));
        }

        private static unsafe bool InternalGotoElement(IAddinElement elem)
        {
            if (!elem.IsUsable())
            {
                throw new ArgumentException(nameof(elem));
            }

            // Throws InvalidCastException if elem is an IAddinElement that is not an Element.
            var elemDbElement = ((Element)elem).DbElement;
            // Calls the non-public instance member CoreValue by reflection and unboxes the
            // returned pointer for the native call.
            void* coreValue = System.Reflection.Pointer.Unbox(elemDbElement.GetType().InvokeMember(
                "CoreValue", System.Reflection.BindingFlags.InvokeMethod
                             | System.Reflection.BindingFlags.Instance
                             | System.Reflection.BindingFlags.Public
                             | System.Reflection.BindingFlags.NonPublic,
                null, elemDbElement, new object[] { }));

            return elGoto(coreValue);
        }

        private static unsafe bool elGoto(void* elem)
        {
            // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one.
            if (IntPtr.Size == 4)
            {
                return elGoto32(elem);
            }

            return elGoto64(elem);
        }

        /// <summary>
        /// Occurs when the current element changes.
        /// </summary>
        public event EventHandler<Base.Addin.Elements.CurrentElementEventArgs> ElementChanged
        {
            add
            {
                lock (EventHandlerLock)
                {
                    // The first subscriber attaches the single host handler; later subscribers
                    // only join the delegate.
                    if (CurrentElementChangedHandler is null)
                    {
                        Aveva.Core.Database.CurrentElement.CurrentElementChanged += OnCurrentElementChanged;
                    }

                    CurrentElementChangedHandler += value;
                }
            }
            remove
            {
                lock (EventHandlerLock)
                {
                    CurrentElementChangedHandler -= value;
                    // Removing the last subscriber detaches the host handler; removing a handler
                    // that was never added leaves the delegate unchanged.
                    if (CurrentElementChangedHandler is null)
                    {
                        Aveva.Core.Database.CurrentElement.CurrentElementChanged -= OnCurrentElementChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Singleton instance for listening to changes in CE.
        /// </summary>
        public static readonly ICurrentElementChangedHandler Instance = new CurrentElement();
    }
}
