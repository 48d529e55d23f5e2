/*
 * Bundles progress steps with a title; when no title is given, it defaults to "Executing...".
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils.App;
using JetBrains.Annotations;

namespace Dravarix.Base.Tools.WindowsForms.ProgressControls
{
    public class SimpleOperation : IOperation
    {
        /// <summary>
        /// An array binds to the ICollection overload, so the passed array itself becomes Steps and
        /// is not copied.
        /// </summary>
        public SimpleOperation([NotNull] params IStep[] steps) : this(steps, null)
        {
        }
        
        public SimpleOperation([CanBeNull] string title, [NotNull] params IStep[] steps) : this(steps, title )
        {
        }
        
         /// <summary>
         /// A lazy sequence is enumerated exactly once, here, into a new list.
         /// </summary>
         public SimpleOperation(
            [NotNull] [InstantHandle] IEnumerable<IStep> steps, [CanBeNull] string title = null) : this(
            steps.ToList(), title )
        {
        }
            
        public SimpleOperation(
            [NotNull] ICollection<IStep> steps, [CanBeNull] string title = null)
        {
            Steps = steps;
            Title = title ?? "Executing...";
        }
        
        public string Title { get; }

        public ICollection<IStep> Steps { get; }
    }
}
