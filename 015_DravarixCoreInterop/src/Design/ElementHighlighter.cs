namespace Dravarix.Core.Interop.Design
{
    using Dravarix.Base.Addin.Elements;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dravarix.Core.Elements;
    using Dravarix.Core.Exceptions;
    using Dravarix.Core.PmlNet;

    /// <summary>
    /// Highlights the specified <see cref="Element"/>s in the 3D-View.
    /// </summary>
    public class ElementHighlighter
    {
        private HashSet<IElement> highlightedElements = new HashSet<IElement>();

        /// <summary>
        /// Specifies which elements will be highlighted. The elements will be deused if required and are therfore never owned.
        /// </summary>
        public IEnumerable<IElement> HighlightedElements
        {
            get
            {
                return this.highlightedElements.AsEnumerable();
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                var newHighlightedElements = new HashSet<IElement>(value);
                this.UpdatedHighlight(this.highlightedElements.Where(elem => !newHighlightedElements.Contains(elem)), newHighlightedElements);
                this.highlightedElements = newHighlightedElements;
            }
        }

        /// <summary>
        /// Removes the highlighting for all previously highlighted <see cref="Element"/>s.
        /// </summary>
        public void Clear()
        {
            this.HighlightedElements = Enumerable.Empty<IElement>();
        }

        /// <summary>
        /// Removes the highlighting for the elements in <paramref name="remove"/> and adds it for
        /// all the elements in <paramref name="add"/>.
        /// </summary>
        private void UpdatedHighlight(IEnumerable<IElement> remove, IEnumerable<IElement> add)
        {
            var commands = new List<string>();
            commands.Add("!comEnhance = object ComEnhance()");
            foreach (var r in remove)
            {
                if (!r.IsUsable())
                    continue;
                commands.Add($"!comEnhance.enhanceList.append( {r} )");
            }
            commands.Add($"!comEnhance.clear()");
            foreach (var a in add)
            {
                if (!a.IsUsable())
                    continue;
                commands.Add($"!comEnhance.addItem( {a} )");
            }
            PmlCommands.RunBatch(commands);
        }
    }
}
