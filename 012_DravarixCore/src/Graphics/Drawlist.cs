/*
 * Exposes the current draw list as a static facade: Members maps each draw-list member's database
 * element to an IElement, which may be null, and Changed relays draw-list change notifications as
 * DrawListChangedEventArgs carrying only the change type. The underlying DrawListManager event is
 * subscribed lazily, only while at least one handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aveva.Core3D.Graphics;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Graphics
{
    public class Drawlist
    {
        /// <summary>
        /// Combined delegate of all subscribers; null means nobody listens and also marks when
        /// OnDrawListChanged must be hooked or unhooked.
        /// </summary>
        private static EventHandler<DrawListChangedEventArgs>? ChangedHandler;
        private static readonly object EventHandlerLock = new object();

        public static IEnumerable<IElement?> Members => DrawListManager.Instance.CurrentDrawList.Members()
            .Select(member => AvevaElementFactory.GetOrNull(member.DbElement));

        private static void OnDrawListChanged(object sender, DrawListEventArgs e)
        {
            // The field is read outside the lock, so whatever delegate is current at that moment
            // receives the event.
            ChangedHandler?.Invoke(sender, new DrawListChangedEventArgs(e.ChangeType));
        }

        public static event EventHandler<DrawListChangedEventArgs>? Changed
        {
            add
            {
                lock (EventHandlerLock)
                {
                    // Hooking only on the first add keeps a single DrawListManager subscription
                    // however many handlers are added, so each change reaches each handler once.
                    if (ChangedHandler == null)
                    {
                        DrawListManager.Changed += OnDrawListChanged;
                    }
                    ChangedHandler += value;
                }
            }
            remove
            {
                lock (EventHandlerLock)
                {
                    ChangedHandler -= value;
                    // When the last handler is removed the delegate becomes null and the
                    // DrawListManager subscription is dropped.
                    if (ChangedHandler == null)
                    {
                        DrawListManager.Changed -= OnDrawListChanged;
                    }
                }
            }
        }
    }

    public class DrawListChangedEventArgs : EventArgs
    {
        public DrawListChangedEventArgs(DrawListChangeType type)
        {
            Type = type;
        }
        public DrawListChangeType Type { get; }
    }
}
