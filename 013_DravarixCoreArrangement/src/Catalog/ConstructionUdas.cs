/*
 * Gives catalog and design elements typed access to their construction UDAs. The static
 * constructor builds one factory per construction UDA definition from CoreUdas.Instance, and the
 * extension methods ask the matching factory for a UDA bound to the given element. Most element
 * getters also receive the DisableConstructionUdas flag. When UseAidElements is set, the base and
 * building UDAs come wrapped in BuildingAidUda, which swaps free design elements for fixation aid
 * buildings on read and back on write.
 */
using Dravarix.Base.Catalog;
using Dravarix.Core.Attributes.Udas;
using Dravarix.Core;
using Dravarix.Core.Attributes.Udas.Definitions;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Design.Cabling;
using Dravarix.Core.Elements.Design.Supports;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements;
using Dravarix.Core.Hierarchy;
using System.Linq;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Core.Arrangement.Fixation;
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Arrangement.Catalog
{
	public static class ConstructionUdas
	{
		static ConstructionUdas()
		{
			var udas = CoreUdas.Instance;
			AddItemsUdaFactory = UdaFactory.Create(udas.Construction.AddItems);
			AttasUdaFactory = UdaFactory.Create(udas.Construction.Attas);
			BaseUdaFactory = UdaFactory.Create(udas.Construction.Base);
			BuildingUdaFactory = UdaFactory.Create(udas.Construction.Building);
			CutmodeUdaFactory = UdaFactory.Create(udas.Construction.Cutmode);
			MasterUdaFactory = UdaFactory.Create(udas.Construction.Master);
			TypicalUdaFactory = UdaFactory.Create(udas.Construction.Typical);
			// The support pseudo attribute is registered only when its definition path exists; the
			// cast yields null for elements that are not IAttaLike.
			if (ElementFactory.Exists(udas.Construction.Support.Path))
				PseudoAttributes.Register(udas.Construction.Support.Code, (IElement e) => GetSupportOrNull(e as IAttaLike));
		}

		/// <summary>
		/// Ancillaries resolve their support from themselves. Other attas use the owning element if
		/// one is passed, else the atta's base UDA value, so a null atta with no owner hands null
		/// to the finder.
		/// </summary>
		public static ISupport? GetSupportOrNull(this IAddinAttaElement atta, IAddinElement? owningOrNull = null)
		{
			if (atta is IAncillary)
				return SupportFinder.GetSupportOrNull(atta);
			return SupportFinder.GetSupportOrNull(owningOrNull ?? atta?.BaseUda().GetOrNull());
		}

		/// <summary>
		/// Passed to every element and elements UDA getter below; CutmodeUda and TypicalUda do not
		/// receive it.
		/// </summary>
		public static bool DisableConstructionUdas { get; set; }

		public static IElementsUda<ICatSpec> AddItemsUda(this IRouteAttachmentPoint ratta) => AddItemsUdaFactory.GetElementsUda<ICatSpec>(ratta, DisableConstructionUdas);

		public static IElementsUda<ICatSpec> AddItemsUda(this IFittingLike fitting) => AddItemsUdaFactory.GetElementsUda<ICatSpec>(fitting, DisableConstructionUdas);

		public static IElementsUda<ICatSpec> AddItemsUda(this ICatSpec catSpec) => AddItemsUdaFactory.GetElementsUda<ICatSpec>(catSpec, DisableConstructionUdas);

		public static IElementsUda<IAddinAttaElement> AttasUda(this IAddinSectionElement section) => AttasUdaFactory.GetElementsUda<IAddinAttaElement>(section, DisableConstructionUdas);

		public static IElementUda<IAddinElement> BaseUda(this IAddinAttaElement atta)
		{
			var uda = BaseUdaFactory.GetElementUda<IAddinElement>(atta, DisableConstructionUdas);
			// Without aid elements the factory's UDA is returned as is; with them, reads and
			// writes go through BuildingAidUda.
			if (!UseAidElements)
				return uda;
			return new BuildingAidUda(uda);
		}

		public static IElementUda<IAddinElement> BuildingUda(this IAddinJointElement joint)
		{
			var uda = BuildingUdaFactory.GetElementUda<IAddinElement>(joint, DisableConstructionUdas);
			if (!UseAidElements)
				return uda;
			return new BuildingAidUda(uda);
		}

		public static IDoubleArrayUda CutmodeUda(this IAddinJointElement joint) => CutmodeUdaFactory.GetDoubleArrayUda(joint);

		public static IElementUda<IAddinJointElement> MasterUda(this IFittingLike fitting) => MasterUdaFactory.GetElementUda<IAddinJointElement>(fitting, DisableConstructionUdas);

		public static IElementUda<IAddinAttaElement> MasterUda(this IAddinAttaElement atta) => MasterUdaFactory.GetElementUda<IAddinAttaElement>(atta, DisableConstructionUdas);

		public static IElementUda<IAddinJointElement> MasterUda(this IAddinSectionElement section) => MasterUdaFactory.GetElementUda<IAddinJointElement>(section, DisableConstructionUdas);

		public static IElementUda<IAddinJointElement> MasterUda(this IAddinJointElement joint) => MasterUdaFactory.GetElementUda<IAddinJointElement>(joint, DisableConstructionUdas);

		public static IDataUda TypicalUda(this IShape shape) => TypicalUdaFactory.GetDataUda(shape);

		public static bool UseAidElements { get; set; }

		/// <summary>
		/// Each blueprint is looked up by CatalogId, and OfType&lt;T&gt; drops nulls and elements
		/// of other types. For example, three blueprints with one unknown id set only two elements.
		/// </summary>
		public static void Set<T>(this IElementsUda<T> uda, params IBlueprint[] blueprints) where T: ICatSpec => uda.Set(blueprints.Select(i => CatalogConfiguration.GetElementOrNull!(i.CatalogId)).OfType<T>().ToArray());

		private static IUdaFactory AddItemsUdaFactory { get; }

		private static IUdaFactory AttasUdaFactory { get; }

		private static IUdaFactory BaseUdaFactory { get; }

		private static IUdaFactory BuildingUdaFactory { get; }

		private static IUdaFactory CutmodeUdaFactory { get; }

		private static IUdaFactory MasterUdaFactory { get; }

		private static IUdaFactory TypicalUdaFactory { get; }

		/// <summary>
		/// Wraps a real base or building UDA so a free design element stored there is seen as a
		/// building.
		/// </summary>
		private class BuildingAidUda : IElementUda<IAddinElement>
		{
			public string Name { get; }
			
			public BuildingAidUda(IElementUda<IAddinElement> realUda)
			{
				// The "Aid" prefix keeps this UDA's name distinct from the wrapped one.
				Name = "Aid" + realUda.Name;
				RealUda = realUda;
			}

			public IAddinElement? GetOrNull()
			{
				var real = RealUda.GetOrNull();
				// For a free element, a usable fixation reference wins. Otherwise FixationAid
				// builds a building from it. Any other value, null included, passes through
				// unchanged.
				if (real is IFreeDesignElement free)
				{
					if (FixationAidUdas.FixationReferenceUda(free).GetOrNull() is IElement o && o.IsUsable())
						return o;

					var fixation = new FixationAid(free);
					return fixation.CreateBuilding();
				}
				return real;
			}
			/// <summary>
			/// No repair is done here; it only reads through GetOrNull.
			/// </summary>
			public IAddinElement? GetOrNullAfterRepair() => GetOrNull();
			public void Set(IAddinElement building)
			{
				if (building is ISectionLike s)
				{
					// A section or panel that has a fixation reference is stored as that
					// referenced element, so the real UDA keeps the free element and GetOrNull can
					// map it back.
					if (FixationAidUdas.FixationReferenceUda(s).GetOrNull() is { } free)
					{
						RealUda.Set(free);
						return;
					}
				}
				if (building is IPanel p)
				{
					if (FixationAidUdas.FixationReferenceUda(p).GetOrNull() is { } free)
					{
						RealUda.Set(free);
						return;
					}
				}
				RealUda.Set(building);
			}
			/// <summary>
			/// Validity checks, repair and reset act directly on the wrapped UDA.
			/// </summary>
			public bool IsSetButInvalid() => RealUda.IsSetButInvalid();
			public void Repair() => RealUda.Repair();
			public void Reset() => RealUda.Reset();

			private IElementUda<IAddinElement> RealUda { get; }
		}
	}
}
