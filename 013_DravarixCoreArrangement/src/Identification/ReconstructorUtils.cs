/*
 * Helps build reconstructors that identify catalogue elements. Mirror and Combine look up the
 * FittingReconstructor registered for each cached CatSpec and link them as mirrors or combinables;
 * a reconstructor of another type makes the cast throw, and a null lookup fails on assignment.
 * IsFittingType and its helpers take an element's position in an ordered element list and check
 * its neighbours. A neighbour matches through IsSame when it equals the main or mirror CatSpec,
 * and through IsCombinable when it also appears among the combinables. Missing or unusable
 * neighbours count as no match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Core.Data;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Arrangement.Identification
{
    /// <summary>
    /// During reconstruction, you can include reconstructors of fabrication adapters,
    /// in order to reconstruct related catalogue identification informations.
    /// In this class is a collection of tools helping to build such reconstructors.
    /// </summary>
    public static class ReconstructorUtils
    {
        /// <summary>
        /// Set the two steelworks as mirrors of eachother.
        /// </summary>
        /// <param name="mainData">The data of the main steelwork.</param>
        /// <param name="mirrorData">The data of the mirrored steelwork.</param>
        public static void Mirror
            (IBaseData mainData, IBaseData mirrorData)
        {
            ((FittingReconstructor)IdentificationRegistry
                .GetReconstructorOrNull(mainData.GetCachedCatSpec())).MirroredCachedSteelwork =
                    mirrorData.GetCachedCatSpec();
            ((FittingReconstructor)IdentificationRegistry
                .GetReconstructorOrNull(mirrorData.GetCachedCatSpec())).MirroredCachedSteelwork =
                    mainData.GetCachedCatSpec();
        }

        /// <summary>
        /// Set the steelwork as combinable with pivot.
        /// </summary>
        /// <param name="combinableSteelwork">The cached CatSpec reference of the main steelwork, and its possible combinables.</param>
        public static void Combine(params ICachedCatSpec[] combinableSteelwork)
        {
            // Each pivot receives every other entry, compared by reference. Combine(a, b, c) gives
            // a [b, c], b [a, c] and c [a, b]; null entries stay null in those arrays.
            foreach (var pivot in combinableSteelwork)
            {
                ((FittingReconstructor)IdentificationRegistry
                    .GetReconstructorOrNull(pivot)).CombinableCatSpecs =
                        combinableSteelwork.Where(s => s != pivot)
                        .Select(s => s == null ? null : s.CatSpec).ToArray();
            }
        }

        /// <summary>
        /// ElementAtOrDefault gives null for a negative index or one past the end, so edges of the
        /// list and unusable CatSpecs both yield null.
        /// </summary>
        internal static ICatSpec GetCatSpecOrNullAt(int index,
            IList<ICatalogueDefinedElement> elements)
        {
            var next = elements.ElementAtOrDefault(index);
            var catSpec = next == null ? null : next.CatSpec;
            return catSpec.IsUsable() ? catSpec : null;
        }

        /// <summary>
        /// A null test CatSpec never matches; otherwise it must equal the main or the mirror
        /// CatSpec.
        /// </summary>
        private static bool IsSame(this ICatSpec testCatSpec,
            ICatSpec catSpec, ICatSpec mirrorCatSpec)
        {
            return testCatSpec != null && (testCatSpec.Equals(catSpec) ||
                testCatSpec.Equals(mirrorCatSpec));
        }

        /// <summary>
        /// A null combinable collection means only the main or mirror CatSpec can match.
        /// </summary>
        private static bool IsCombinable(this ICatSpec testCatSpec, ICatSpec catSpec,
            ICatSpec mirrorCatSpec, IEnumerable<ICatSpec> combinableCatSpecs)
        {
            return testCatSpec != null && (testCatSpec.IsSame(catSpec, mirrorCatSpec) ||
                (combinableCatSpecs != null && combinableCatSpecs.Any(c => testCatSpec.Equals(c))));
        }

        internal static bool IsFittingType(BrickType brickType, ICatalogueDefinedElement element,
            IList<ICatalogueDefinedElement> elements, ICatSpec catSpec,
            ICatSpec mirrorCatSpec = null, ICollection<ICatSpec> combinableCatSpecs = null)
        {
            // Simple always matches; Senior and Junior check one neighbour; First to Fourth check
            // three neighbours within a window of four; an unlisted value throws.
            switch (brickType)
            {
                case BrickType.First:
                    return IsFirst(element, elements, catSpec, mirrorCatSpec, combinableCatSpecs);
                case BrickType.Second:
                    return IsSecond(element, elements, catSpec, mirrorCatSpec, combinableCatSpecs);
                case BrickType.Third:
                    return IsThird(element, elements, catSpec, mirrorCatSpec, combinableCatSpecs);
                case BrickType.Fourth:
                    return IsForth(element, elements, catSpec, mirrorCatSpec, combinableCatSpecs);
                case BrickType.Senior:
                    return IsSenior(element, elements, catSpec, mirrorCatSpec);
                case BrickType.Junior:
                    return IsJunior(element, elements, catSpec, mirrorCatSpec);
                case BrickType.Simple:
                    return true;
                default:
                    throw new ArgumentOutOfRangeException("brickType", brickType, null);
            }
        }

        /// <summary>
        /// Checks the element after this one. If the element is absent, IndexOf gives -1, so the
        /// first element of the list is checked instead.
        /// </summary>
        internal static bool IsSenior(ICatalogueDefinedElement element,
            IList<ICatalogueDefinedElement> elements,
            ICatSpec catSpec, ICatSpec mirrorCatSpec = null)
        {
            return GetCatSpecOrNullAt(elements.IndexOf(element) + 1,
                elements).IsSame(catSpec, mirrorCatSpec);
        }

        /// <summary>
        /// Checks the element before this one; an absent element leads to index -2, which yields
        /// null and false.
        /// </summary>
        internal static bool IsJunior(ICatalogueDefinedElement element,
            IList<ICatalogueDefinedElement> elements,
            ICatSpec catSpec, ICatSpec mirrorCatSpec = null)
        {
            return GetCatSpecOrNullAt(elements.IndexOf(element) - 1,
                elements).IsSame(catSpec, mirrorCatSpec);
        }

        /// <summary>
        /// With the element at index 0, index 1 must be the main or mirror CatSpec, and indexes 2
        /// and 3 must be combinable.
        /// </summary>
        private static bool IsFirst(ICatalogueDefinedElement element,
            IList<ICatalogueDefinedElement> elements, ICatSpec catSpec,
            ICatSpec mirrorCatSpec = null, ICollection<ICatSpec> combinableCatSpecs = null)
        {
            var index = elements.IndexOf(element);
            return GetCatSpecOrNullAt(index + 1, elements).IsSame(catSpec, mirrorCatSpec) &&
                GetCatSpecOrNullAt(index + 2, elements).IsCombinable(catSpec, mirrorCatSpec, combinableCatSpecs) &&
                    GetCatSpecOrNullAt(index + 3, elements).IsCombinable(catSpec, mirrorCatSpec, combinableCatSpecs);
        }

        /// <summary>
        /// Same window as IsFirst, seen from its second slot: the previous element must be main or
        /// mirror, and the next two combinable.
        /// </summary>
        private static bool IsSecond(ICatalogueDefinedElement element,
            IList<ICatalogueDefinedElement> elements, ICatSpec catSpec,
            ICatSpec mirrorCatSpec = null, ICollection<ICatSpec> combinableCatSpecs = null)
        {
            var index = elements.IndexOf(element);
            return GetCatSpecOrNullAt(index - 1, elements).IsSame(catSpec, mirrorCatSpec) &&
                GetCatSpecOrNullAt(index + 1, elements).IsCombinable(catSpec, mirrorCatSpec, combinableCatSpecs) &&
                    GetCatSpecOrNullAt(index + 2, elements).IsCombinable(catSpec, mirrorCatSpec, combinableCatSpecs);
        }

        /// <summary>
        /// The two elements before must be combinable and the one after must be the main or mirror
        /// CatSpec.
        /// </summary>
        private static bool IsThird(ICatalogueDefinedElement element,
            IList<ICatalogueDefinedElement> elements, ICatSpec catSpec,
            ICatSpec mirrorCatSpec = null, ICollection<ICatSpec> combinableCatSpecs = null)
        {
            var index = elements.IndexOf(element);
            return GetCatSpecOrNullAt(index - 2, elements).IsCombinable(catSpec, mirrorCatSpec, combinableCatSpecs) &&
                GetCatSpecOrNullAt(index - 1, elements).IsCombinable(catSpec, mirrorCatSpec, combinableCatSpecs) &&
                    GetCatSpecOrNullAt(index + 1, elements).IsSame(catSpec, mirrorCatSpec);
        }

        /// <summary>
        /// The three elements before are checked: the two furthest must be combinable and the
        /// nearest must be the main or mirror CatSpec.
        /// </summary>
        private static bool IsForth(ICatalogueDefinedElement element,
            IList<ICatalogueDefinedElement> elements, ICatSpec catSpec,
            ICatSpec mirrorCatSpec = null, ICollection<ICatSpec> combinableCatSpecs = null)
        {
            var index = elements.IndexOf(element);
            return GetCatSpecOrNullAt(index - 3, elements).IsCombinable(catSpec, mirrorCatSpec, combinableCatSpecs) &&
                GetCatSpecOrNullAt(index - 2, elements).IsCombinable(catSpec, mirrorCatSpec, combinableCatSpecs) &&
                    GetCatSpecOrNullAt(index - 1, elements).IsSame(catSpec, mirrorCatSpec);
        }
    }
}
