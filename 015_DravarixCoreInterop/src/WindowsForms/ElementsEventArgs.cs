/*
 * Event data holding a fixed list of elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Interop.WindowsForms
{
    public class ElementsEventArgs : EventArgs
    {
        public IEnumerable<IElement> Elements { get; }

        public ElementsEventArgs(IEnumerable<IElement> elements)
        {
            // ToArray copies the sequence now, so later changes to the source do not show here; a
            // null argument throws.
            Elements = elements.ToArray();
        }
    }
}
