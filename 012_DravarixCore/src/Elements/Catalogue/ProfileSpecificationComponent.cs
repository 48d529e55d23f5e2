/*
 * Wraps an SPCOMPONENT element as a profile catalogue specification.
 */
using Aveva.Core.Database;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Catalogue
{
    internal class ProfileSpecificationComponent : SpcoLikeCatSpec, IProfileCatSpec
    {
        /// <summary>
        /// Uses the same element type as SpecificationComponent, so one element can be wrapped by
        /// either class.
        /// </summary>
        public ProfileSpecificationComponent(DbElement element) : base(element, DbElementTypeInstance.SPCOMPONENT)
        {
        }
    }
}
