/*
 * Extension methods that hand out accessors for construction attributes (add items, attas, base,
 * building, cut mode, explicit support, links, master, typical) on various element interfaces. The
 * static constructor builds one UdaFactory per definition from CoreUdas.Instance.Construction, so
 * those definitions must be available the first time the class is touched. Most accessors pass
 * DisableConstructionUdas to the factory, which makes them no-op accessors while the flag is true.
 * Base and building accessors are wrapped in BuildingAidUda when UseAidElements is true, which
 * redirects them to fixation elements.
 */
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Core.Attributes.Udas.Definitions;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Migration;
using JetBrains.Annotations;

namespace Dravarix.Core.Attributes.Udas.Implementations
{
    public static class ConstructionUdas
    {
        /// <summary>
        /// Read on every accessor call rather than stored in the accessor, so changing it affects
        /// only accessors obtained afterwards.
        /// </summary>
        public static bool DisableConstructionUdas { get; set; }

        private static IUdaFactory AddItemsUdaFactory { get; }

        private static IUdaFactory AttasUdaFactory { get; }

        private static IUdaFactory BaseUdaFactory { get; }

        private static IUdaFactory BuildingUdaFactory { get; }

        private static IUdaFactory CutmodeUdaFactory { get; }

        private static IUdaFactory ExplicitSupportFactory { get; }

        private static IUdaFactory LinksUdaFactory { get; }

        private static IUdaFactory MasterUdaFactory { get; }

        private static IUdaFactory TypicalUdaFactory { get; }

        /// <summary>
        /// Checked per call in BaseUda and BuildingUda, so an accessor obtained earlier keeps the
        /// form it was created with.
        /// </summary>
        public static bool UseAidElements { get; set; }

        static ConstructionUdas()
        {
            // Each factory keeps only the definition's Code, so one factory serves every element
            // type that its extension methods accept.
            var constructionUdas = CoreUdas.Instance.Construction;

            AddItemsUdaFactory = UdaFactory.Create(constructionUdas.AddItems);
            AttasUdaFactory = UdaFactory.Create(constructionUdas.Attas);
            BaseUdaFactory = UdaFactory.Create(constructionUdas.Base);
            BuildingUdaFactory = UdaFactory.Create(constructionUdas.Building);
            CutmodeUdaFactory = UdaFactory.Create(constructionUdas.Cutmode);
            ExplicitSupportFactory = UdaFactory.Create(constructionUdas.ExplicitSupport);
            LinksUdaFactory = UdaFactory.Create(constructionUdas.Links);
            MasterUdaFactory = UdaFactory.Create(constructionUdas.Master);
            TypicalUdaFactory = UdaFactory.Create(constructionUdas.Typical);

            // The support pseudo-attribute is registered only when its definition path exists. The
            // lambda returns the element's Support for an IAttaLike, and null for any other
            // element or for a support that is not an IElement.
            if (ElementProvider.Exists(constructionUdas.Support.Path))
            {
                PseudoAttributes.Register(constructionUdas.Support.Code, (IElement e) => (e as IAttaLike)?.Support as IElement);
            }
        }

        public static IElementsUda<ICatSpec> AddItemsUda(this IAttaLike ratta) =>
            AddItemsUdaFactory.GetElementsUda<ICatSpec>(ratta, DisableConstructionUdas);

        public static IElementsUda<ICatSpec> AddItemsUda(this IFittingLike fitting) =>
            AddItemsUdaFactory.GetElementsUda<ICatSpec>(fitting, DisableConstructionUdas);

        public static IElementsUda<ICatSpec> AddItemsUda(this ICatSpec catSpec) =>
            AddItemsUdaFactory.GetElementsUda<ICatSpec>(catSpec, DisableConstructionUdas);

        public static IElementsUda<IAddinAttaElement> AttasUda(this IAddinSectionElement section) =>
            AttasUdaFactory.GetElementsUda<IAddinAttaElement>(section, DisableConstructionUdas);

        public static IElementsUda<IAddinAttaElement> AttasUda(this IAddinSupportElement support) =>
            AttasUdaFactory.GetElementsUda<IAddinAttaElement>(support, DisableConstructionUdas);

        internal static IElementUda<IAddinElement> BaseUda(this IAddinAttaElement atta)
        {
            var realUda = BaseUdaFactory.GetElementUda<IAddinElement>(atta, DisableConstructionUdas); 
            return UseAidElements ? new BuildingAidUda(realUda) : realUda;
        }
        
        internal static IElementUda<IAddinElement> BuildingUda(this IAddinJointElement joint)
        {
            var realUda = BuildingUdaFactory.GetElementUda<IAddinElement>(joint, DisableConstructionUdas);
            return UseAidElements ? new BuildingAidUda(realUda) : realUda;
        }
        
        /// <summary>
        /// Takes no void flag, so this returns a real DoubleArrayUda even while
        /// DisableConstructionUdas is true. TypicalUda behaves the same way.
        /// </summary>
        internal static IDoubleArrayUda CutmodeUda(this IAddinJointElement joint) =>
            CutmodeUdaFactory.GetDoubleArrayUda(joint);

        internal static IElementUda<IAddinContainerElement> ExplicitSupportUda(this IAddinAttaElement atta) =>
            ExplicitSupportFactory.GetElementUda<IAddinContainerElement>(atta, DisableConstructionUdas);

        internal static IElementsUda<IAddinJointElement> LinksUda(this IAddinSectionElement section) =>
            LinksUdaFactory.GetElementsUda<IAddinJointElement>(section, DisableConstructionUdas);

        public static IElementUda<IAddinAttaElement> MasterUda(this IAddinAttaElement atta) =>
            MasterUdaFactory.GetElementUda<IAddinAttaElement>(atta, DisableConstructionUdas);

        /// <summary>
        /// The fitting, joint and section overloads read the same master attribute typed as a
        /// joint, whereas the atta overload types it as an atta.
        /// </summary>
        [NotNull]
        internal static IElementUda<IAddinJointElement> MasterUda([NotNull] this IFittingLike fitting) =>
            MasterUdaFactory.GetElementUda<IAddinJointElement>(fitting, DisableConstructionUdas);

        [NotNull]
        internal static IElementUda<IAddinJointElement> MasterUda([NotNull] this IAddinJointElement joint) =>
            MasterUdaFactory.GetElementUda<IAddinJointElement>(joint, DisableConstructionUdas);

        [NotNull]
        internal static IElementUda<IAddinJointElement> MasterUda([NotNull] this IAddinSectionElement section) =>
            MasterUdaFactory.GetElementUda<IAddinJointElement>(section, DisableConstructionUdas);

        public static IDataUda TypicalUda(this IAddinShapeElement shape) =>
            TypicalUdaFactory.GetDataUda(shape);

        /// <summary>
        /// Each blueprint's CatalogId is resolved through ElementProvider.GetOrNullWithWarning, and
        /// OfType drops null and non-T results. For example, three blueprints with one unresolved
        /// id store two elements.
        /// </summary>
        public static void Set<T>(this IElementsUda<T> uda, params IBlueprint[] blueprints) where T : ICatSpec =>
            uda.Set(blueprints.Select(i => ElementProvider.GetOrNullWithWarning(i.CatalogId)).OfType<T>().ToArray());

        /// <summary>
        /// Decorates a base or building accessor. Name gets an Aid prefix, reads migrate a stored
        /// free-design element first, and writes store a building's fixation reference in place of
        /// the building when one exists.
        /// </summary>
        private class BuildingAidUda : IElementUda<IAddinElement>
        {
            public BuildingAidUda(IElementUda<IAddinElement> realUda)
            {
                Name = "Aid" + realUda.Name;
                RealUda = realUda;
            }

            public string Name { get; }

            private IElementUda<IAddinElement> RealUda { get; }

            public IElement Element => RealUda.Element;

            public IAddinElement GetOrNull()
            {
                var result = RealUda.GetOrNull();

                // When a free-design element is found, CoreMigration.MigrateFixation runs against
                // the real accessor and the attribute is read again. The returned value is
                // whatever is stored after the migration.
                if (result is IFreeDesignElement fixing)
                {
                    CoreMigration.MigrateFixation(RealUda, fixing);

                    return RealUda.GetOrNull();
                }

                return result;
            }

            public IAddinElement GetOrNullAfterRepair()
            {
                // Performs no repair of its own; it only applies the migration done by GetOrNull.
                return GetOrNull();
            }

            public void Set(IAddinElement building)
            {
                // If the building is section-like and has a fixation reference, that fixation is
                // stored instead of the building.
                if (building is ISectionLike section)
                {
                    var fixingReferenceUda = section.FixationReferenceUda();

                    var fixing = fixingReferenceUda.GetOrNull();

                    if (fixing != null)
                    {
                        RealUda.Set(fixing);
                        return;
                    }
                }

                // Reached only when the section case stored nothing. If neither fixation is
                // present, the building itself is stored at the end.
                if (building is IPanel panel)
                {
                    var fixing = panel.FixationReferenceUda().GetOrNull();

                    if (fixing != null)
                    {
                        RealUda.Set(fixing);
                        return;
                    }
                }

                RealUda.Set(building);
            }

            public bool IsSetButInvalid()
            {
                return RealUda.IsSetButInvalid();
            }

            public void Repair()
            {
                RealUda.Repair();
            }

            public void Reset()
            {
                RealUda.Reset();
            }
        }
    }
}
