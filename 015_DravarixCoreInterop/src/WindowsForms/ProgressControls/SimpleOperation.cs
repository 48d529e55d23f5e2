/*
 * Plain IOperation that holds a title and a step list. Every constructor ends in the collection
 * constructor: other sequences are copied with ToList, params arrays are stored as they are, and a
 * null title becomes "Executing...".
 */
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Interop.WindowsForms.ProgressControls
{
    public class SimpleOperation : IOperation
    {
        public string Title { get; }
        public ICollection<IStep> Steps { get; }

        public SimpleOperation(params IStep[] steps) : this(steps, null) { }
        public SimpleOperation(string title, params IStep[] steps) : this(steps, title) { }
        public SimpleOperation(IEnumerable<IStep> steps, string title = null) : this(steps.ToList(), title) { }
        public SimpleOperation(ICollection<IStep> steps, string title = null)
        {
            this.Steps = steps;
            this.Title = title ?? "Executing...";
        }
    }
}
