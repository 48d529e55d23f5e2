/*
 * Event data for an element about to be added, which handlers can replace with any number of
 * elements: OriginalElement keeps the one passed in, while Elements starts as a one-item sequence
 * of it.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Interop.WindowsForms
{
    public class BeforeAddingElementEventArgs : EventArgs
    {
        public IElement OriginalElement { get; }

        public IEnumerable<IElement> Elements { get; set; }

        internal BeforeAddingElementEventArgs(IElement element)
        {
            this.OriginalElement = element;
            this.Elements = Enumerable.Repeat(element, 1);
        }

        public IElement Element
        {
            get
            {
                var items = this.Elements;
                // A handler may set Elements to null, so Element then reads null instead of
                // throwing.
                return items == null ? null : items.FirstOrDefault();
            }
            set
            {
                // A value that fails IsUsable empties Elements rather than storing it.
                this.Elements = value.IsUsable()
                    ? (IEnumerable<IElement>)Enumerable.Repeat(value, 1)
                    : Enumerable.Empty<IElement>();
            }
        }
    }
}
