/*
 * Keeps one shared set of the model elements that are highlighted in the current draw list, so
 * that highlight calls go out only for elements whose state changes. Add and Remove check their
 * input against IsUsable and against the set before calling the draw list, then update the set.
 * Clear unhighlights every tracked element that is still usable and then empties the set.
 */
using Aveva.Core.Database;
using Aveva.Core3D.Graphics;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements;
using Dravarix.Core.PmlNet;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Dravarix.Core.Interop.Design.Highlighting
{
    public class DefaultHighlighter : IEnhancer
    {
        readonly HashSet<IAddinElement> _highlightedElements = new HashSet<IAddinElement>();

        /// <summary>
        /// The private constructor and the static Instance make every caller share one set of
        /// highlighted elements.
        /// </summary>
        DefaultHighlighter() { }
        public static IEnhancer Instance { get; } = new DefaultHighlighter();

        public IEnumerable<IAddinElement> HighlightedElements => _highlightedElements;

        public void Add(IEnumerable<IAddinElement> elements)
        {
            // An element already in the set is skipped, but one listed twice in the input passes
            // both times; UnionWith later drops the repeat.
            IList<IAddinElement> toAdd = elements
                .Where(e => e.IsUsable() && !_highlightedElements.Contains(e))
                .ToList();
            // The cast requires every usable input to be an Element, because its DbElement is what
            // the draw list takes.
            DrawListManager.Instance.CurrentDrawList.Highlight(toAdd.Cast<Element>()
                .Select(e => e.DbElement).ToArray());
            // The set changes only after Highlight returns, so if the draw-list call throws,
            // nothing is recorded.
            _highlightedElements.UnionWith(toAdd);
        }

        public void Remove(IEnumerable<IAddinElement> elements)
        {
            IList<IAddinElement> toRemove = elements
                .Where(e => e.IsUsable() && _highlightedElements.Contains(e))
                .ToList();
            DrawListManager.Instance.CurrentDrawList.Unhighlight(toRemove.Cast<Element>()
                .Select(e => e.DbElement).ToArray());
            _highlightedElements.ExceptWith(toRemove);
        }

        public void Clear()
        {
            DrawListManager.Instance.CurrentDrawList.Unhighlight(_highlightedElements
                .Where(e => e.IsUsable())
                .Cast<Element>()
                .Select(e => e.DbElement).ToArray());
            // Elements that are no longer usable are removed from the set without any unhighlight
            // call.
            _highlightedElements.Clear();
        }

        public bool CanEnhance(IEnumerable<IAddinElement> elements) => PmlEnvironment.AvevaModule.IsPartlyIn(AvevaModule.Aveva_Running);
    }
}
