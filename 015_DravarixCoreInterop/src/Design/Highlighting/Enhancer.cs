using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Utils;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Interop.Design.Highlighting
{
    /// <summary>
    ///     Enhances elements in the 3D view in one colour through the host's ComEnhance object, as
    ///     <see cref="ElementHighlighter"/> does; a PML call goes out only for elements whose state changes.
    /// </summary>
    public class Enhancer : IEnhancer
    {
        private readonly HashSet<IAddinElement> _highlightedElements = new HashSet<IAddinElement>();

        public Enhancer(string colour)
        {
            Colour = colour;
        }

        public string Colour { get; }

        public IEnumerable<IAddinElement> HighlightedElements => _highlightedElements;

        public void Add(IEnumerable<IAddinElement> elements)
        {
            Update(new IAddinElement[0], elements.Where(e => e.IsUsable() && !_highlightedElements.Contains(e)).ToList());
        }

        public void Remove(IEnumerable<IAddinElement> elements)
        {
            Update(elements.Where(e => _highlightedElements.Contains(e)).ToList(), new IAddinElement[0]);
        }

        public void Clear()
        {
            Update(_highlightedElements.ToList(), new IAddinElement[0]);
        }

        /// <summary>
        ///     Enhances the given elements alone: all others are cleared first.
        /// </summary>
        public void ReplaceWith(params IAddinElement[] elements)
        {
            Clear();
            Add(elements);
        }

        /// <summary>
        ///     Enhances the given elements alone, changing only the elements that are not enhanced yet or no longer.
        /// </summary>
        public void ReplaceWithWithoutClear(ICollection<IAddinElement> elements)
        {
            Remove(_highlightedElements.Where(e => !elements.Contains(e)).ToList());
            Add(elements);
        }

        public bool CanEnhance(IEnumerable<IAddinElement> elements) => PmlEnvironment.AvevaModule.IsPartlyIn(AvevaModule.Design);

        private void Update(ICollection<IAddinElement> remove, ICollection<IAddinElement> add)
        {
            if (remove.Count == 0 && add.Count == 0)
            {
                return;
            }

            var commands = new List<string> { "!comEnhance = object ComEnhance()" };
            commands.AddRange(remove.Where(e => e.IsUsable()).Select(e => $"!comEnhance.enhanceList.append( {e} )"));
            commands.Add("!comEnhance.clear()");
            commands.Add($"!comEnhance.colour = {PmlCommands.EnquoteString(Colour)}");
            commands.AddRange(add.Select(e => $"!comEnhance.addItem( {e} )"));
            PmlCommands.RunBatch(commands);
            _highlightedElements.ExceptWith(remove);
            _highlightedElements.UnionWith(add);
        }
    }
}
