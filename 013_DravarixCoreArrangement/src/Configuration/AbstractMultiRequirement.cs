/*
 * Base for requirements that combine several others. The constructor resolves each requirable to
 * its IRequirement via Require, keeps the input order and stores the results as an array.
 */
using System.Linq;

namespace Dravarix.Core.Arrangement.Configuration
{
    public abstract class AbstractMultiRequirement : AbstractRequirement
    {
        public IRequirement[] Requirements { get; }

        protected AbstractMultiRequirement(string caption, IRequirable[] requirables) : base(caption)
        {
            Requirements = requirables.Select(r => r.Require).ToArray();
        }
    }
}
