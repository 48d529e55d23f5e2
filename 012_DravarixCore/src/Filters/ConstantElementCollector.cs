/*
 * Caches the elements and names of its collection and reloads them only after a GetWork operation
 * is reported on DatabaseEvents.LocalChanged. The event only raises NeedsUpdate, and the actual
 * reload happens lazily on the next GetElements or GetElementNames call.
 */
using Aveva.Core.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Core.Elements;
using Dravarix.Core.Events;

namespace Dravarix.Core.Filters
{
    public class ConstantElementCollector<T> : AbstractElementCollector<T> where T : IElement
    {
        public ConstantElementCollector(IElement root)
            : this(new ElementCollection<T>(root))
        { }

        public ConstantElementCollector(ElementCollection<T> collection = null) : base(collection)
        {
            Names = new string[0];
            // Starting true makes the first InitElements call load the cache.
            NeedsUpdate = true;
            // Subscribing through a weak wrapper keeps the static event from holding this
            // collector alive.
            DatabaseEvents.LocalChanged += new WeakGetWorkHandler(this).Handle;
        }

        private string[] Names { get; set; }
        private bool NeedsUpdate { get; set; }

        protected override void InitElements()
        {
            if (NeedsUpdate)
            {
                Elements = Collection.ToArray();
                // Names are captured together with Elements, so both stay in step until the next
                // reload.
                Names = Elements.Select(e => e.Name).ToArray();
                NeedsUpdate = false;
            }
        }

        public override IEnumerable<string> GetElementNames()
        {
            InitElements();
            return Names.AsEnumerable();
        }

        private void GetWorkChanged(object sender, DbRawChangesEventArgs e)
        {
            if (e.Operation == DatabaseOperation.GetWork)
            {
                NeedsUpdate = true;
            }
        }

        /// <summary>
        /// Holds the collector only weakly. Once the collector has been collected, the next event
        /// unsubscribes this handler instead of forwarding it.
        /// </summary>
        private sealed class WeakGetWorkHandler
        {
            private readonly WeakReference<ConstantElementCollector<T>> owner;

            public WeakGetWorkHandler(ConstantElementCollector<T> collector)
            {
                owner = new WeakReference<ConstantElementCollector<T>>(collector);
            }

            public void Handle(object sender, DbRawChangesEventArgs e)
            {
                ConstantElementCollector<T> collector;
                if (owner.TryGetTarget(out collector))
                    collector.GetWorkChanged(sender, e);
                else
                    DatabaseEvents.LocalChanged -= Handle;
            }
        }
    }
}
