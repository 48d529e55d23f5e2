/*
 * Flattens a support into its sections, the joints of those sections and its attas, walking the
 * support's shapes and then each shape's sections.
 */
namespace Dravarix.Base.Catalog.Elements
{
    using System.Collections.Generic;
    using System.Linq;

    public static class SupportElementExtensions
    {
        public static IEnumerable<IAddinSectionElement> GetSections(this IAddinSupportElement support)
            => support?.Shapes.SelectMany(s => s.Sections) ?? Enumerable.Empty<IAddinSectionElement>();

        /// <summary>
        /// A joint shared by two sections is returned once for each section, since no Distinct is
        /// applied here.
        /// </summary>
        public static IEnumerable<IAddinJointElement> GetJoints(this IAddinSupportElement support)
            => support.GetSections().SelectMany(s => s.GetAllJoints());

        /// <summary>
        /// Distinct drops an atta that is both assigned to the support and connected to one of its
        /// sections.
        /// </summary>
        public static IEnumerable<IAddinAttaElement> GetAllAttas(this IAddinSupportElement support)
            => support.AssignedAttas.Concat(support.Shapes.SelectMany(s => s.Sections).SelectMany(s => s.ConnectedAttas)).Distinct();
    }
}
