/*
 * Adapts a structure to ISupportOwner, creating each support around a newly created framework and
 * naming it before return.
 */
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Addin.Naming;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;

namespace Dravarix.Core.Hierarchy
{
    /// <summary>
    /// An class to create new supports.
    /// </summary>
    internal class FrameworkSupportOwner : Structure, ISupportOwner
    {
        /// <summary>
        /// The cast throws InvalidCastException unless the structure is an Element.
        /// </summary>
        public FrameworkSupportOwner(IStructure structure) : base(((Element)structure).DbElement) {}

        public IAddinSupportElement CreateSupport()
        {
            var support = new FrameworkSupport(CreateFramework());
            Namer.TryName(support, true, true);
            return support;
        }
    }
}
