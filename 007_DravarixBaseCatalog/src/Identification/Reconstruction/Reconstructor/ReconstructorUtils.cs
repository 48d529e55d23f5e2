using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor
{
    /// <summary>
    /// Helper methods for reconstructors, e.g. to define mirrored and combinable blueprints and to check neighbouring elements.
    /// </summary>
    public static class ReconstructorUtils
    {
        /// <summary>
        /// Sets the mirror <see cref="IBlueprint"/> of the main data to the blueprint of the mirror data and vice versa.
        /// </summary>
        /// <param name="main">The main data.</param>
        /// <param name="mirror">The mirror data.</param>
        public static void Mirror(IBaseData main, IBaseData mirror)
        {
            Mirror(main.Blueprint, mirror.Blueprint);
        }

        /// <summary>
        /// Sets the mirror <see cref="IBlueprint"/> of the specified main blueprint of the to the given mirror blueprint and vice versa.
        /// </summary>
        /// <param name="main">The main blueprint.</param>
        /// <param name="mirror">The blueprint of the mirrored main data.</param>
        public static void Mirror(IBlueprint main, IBlueprint mirror)
        {
            var mainReconstructor = (FittingReconstructor)IdentificationRegistry.GetReconstructorOrNull(main);
            var mirrorReconstructor = (FittingReconstructor)IdentificationRegistry.GetReconstructorOrNull(mirror);

            mainReconstructor.MirroredBlueprint = mirror;
            mirrorReconstructor.MirroredBlueprint = main;
        }

        /// <summary>
        /// Defines the specified steelwork lines as combinable with each other.
        /// </summary>
        /// <param name="combinableSteelwork">The combinable steelwork lines.</param>
        public static void Combine(params IBlueprint[] combinableSteelwork)
        {
            foreach (var pivot in combinableSteelwork)
            {
                var reconstructor = (FittingReconstructor)IdentificationRegistry.GetReconstructorOrNull(pivot);
                reconstructor.CombinableBlueprints = combinableSteelwork.Where(s => !s.Equals(pivot)).ToArray();
            }
        }

        internal static IBlueprint GetBlueprintOrNullAt(int index, IList<IAddinDesignElement> elements)
        {
            return elements.ElementAtOrDefault(index)?.Blueprint;
        }

        private static bool IsSame(this IBlueprint testBlueprint, IBlueprint blueprint, IBlueprint mirrorBlueprint)
        {
            return testBlueprint != null
                   && testBlueprint.CatalogId != null // do not check air by same object reference
                   && (testBlueprint.Equals(blueprint) || testBlueprint.Equals(mirrorBlueprint));
        }

        private static bool IsCombinable(this IBlueprint testBlueprint, IBlueprint blueprint, IBlueprint mirrorBlueprint, IEnumerable<IBlueprint> combinableBlueprints)
        {
            return testBlueprint != null
                   && (testBlueprint.IsSame(blueprint, mirrorBlueprint)
                       || combinableBlueprints != null
                       && combinableBlueprints.Any(c => testBlueprint.Equals(c)));
        }

        /// <summary>
        /// Determines whether the element fits the specified type of combination.
        /// </summary>
        /// <param name="brickType">Type of the brick.</param>
        /// <param name="element">The element.</param>
        /// <param name="elements">The elements.</param>
        /// <param name="blueprint">The blueprint.</param>
        /// <param name="mirrorBlueprint">The mirror blueprint.</param>
        /// <param name="combinableBlueprints">The combinable blueprints.</param>
        /// <returns>
        ///   <c>true</c> if [is fitting type] [the specified brick type]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsFittingType(BrickType brickType, IAddinDesignElement element, IList<IAddinDesignElement> elements, IBlueprint blueprint, IBlueprint mirrorBlueprint = null, ICollection<IBlueprint> combinableBlueprints = null)
        {
            switch (brickType)
            {
                case BrickType.First:
                    return IsFirst(element, elements, blueprint, mirrorBlueprint, combinableBlueprints);
                case BrickType.Second:
                    return IsSecond(element, elements, blueprint, mirrorBlueprint, combinableBlueprints);
                case BrickType.Third:
                    return IsThird(element, elements, blueprint, mirrorBlueprint, combinableBlueprints);
                case BrickType.Forth:
                    return IsForth(element, elements, blueprint, mirrorBlueprint, combinableBlueprints);
                case BrickType.Senior:
                    return IsSenior(element, elements, blueprint, mirrorBlueprint);
                case BrickType.Junior:
                    return IsJunior(element, elements, blueprint, mirrorBlueprint);
                case BrickType.Lonely:
                    return true; // no specifics needed, would have been prior declined by contestor
                default:
                    throw new ArgumentOutOfRangeException(nameof(brickType), brickType, null);
            }
        }

        internal static bool IsSenior(IAddinDesignElement element, IList<IAddinDesignElement> elements, IBlueprint blueprint, IBlueprint mirrorBlueprint = null)
        {
            return IsSame(GetBlueprintOrNullAt(elements.IndexOf(element) + 1, elements), blueprint, mirrorBlueprint);
        }

        internal static bool IsJunior(IAddinDesignElement element, IList<IAddinDesignElement> elements, IBlueprint blueprint, IBlueprint mirrorBlueprint = null)
        {
            return IsSame(GetBlueprintOrNullAt(elements.IndexOf(element) - 1, elements), blueprint, mirrorBlueprint);
        }

        private static bool IsFirst(IAddinDesignElement element, IList<IAddinDesignElement> elements, IBlueprint blueprint, IBlueprint mirrorBlueprint = null, ICollection<IBlueprint> combinableBlueprints = null)
        {
            var index = elements.IndexOf(element);
            return IsSame(GetBlueprintOrNullAt(index + 1, elements), blueprint, mirrorBlueprint)
                   && IsCombinable(GetBlueprintOrNullAt(index + 2, elements), blueprint, mirrorBlueprint, combinableBlueprints)
                   && IsCombinable(GetBlueprintOrNullAt(index + 3, elements), blueprint, mirrorBlueprint, combinableBlueprints);
        }

        private static bool IsSecond(IAddinDesignElement element, IList<IAddinDesignElement> elements, IBlueprint blueprint, IBlueprint mirrorBlueprint = null, ICollection<IBlueprint> combinableBlueprints = null)
        {
            var index = elements.IndexOf(element);
            return IsSame(GetBlueprintOrNullAt(index - 1, elements), blueprint, mirrorBlueprint)
                   && IsCombinable(GetBlueprintOrNullAt(index + 1, elements), blueprint, mirrorBlueprint, combinableBlueprints)
                   && IsCombinable(GetBlueprintOrNullAt(index + 2, elements), blueprint, mirrorBlueprint, combinableBlueprints);
        }

        private static bool IsThird(IAddinDesignElement element, IList<IAddinDesignElement> elements, IBlueprint blueprint, IBlueprint mirrorBlueprint = null, ICollection<IBlueprint> combinableBlueprints = null)
        {
            var index = elements.IndexOf(element);
            return IsCombinable(GetBlueprintOrNullAt(index - 2, elements), blueprint, mirrorBlueprint, combinableBlueprints)
                   && IsCombinable(GetBlueprintOrNullAt(index - 1, elements), blueprint, mirrorBlueprint, combinableBlueprints)
                   && IsSame(GetBlueprintOrNullAt(index + 1, elements), blueprint, mirrorBlueprint);
        }

        private static bool IsForth(IAddinDesignElement element, IList<IAddinDesignElement> elements, IBlueprint blueprint, IBlueprint mirrorBlueprint = null, ICollection<IBlueprint> combinableBlueprints = null)
        {
            var index = elements.IndexOf(element);
            return IsCombinable(GetBlueprintOrNullAt(index - 3, elements), blueprint, mirrorBlueprint, combinableBlueprints)
                   && IsCombinable(GetBlueprintOrNullAt(index - 2, elements), blueprint, mirrorBlueprint, combinableBlueprints)
                   && IsSame(GetBlueprintOrNullAt(index - 1, elements), blueprint, mirrorBlueprint);
        }
    }
}
