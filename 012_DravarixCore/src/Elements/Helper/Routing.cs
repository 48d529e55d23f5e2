/*
 * Classifies an element by the kind of owner it sits under: pipe, HVAC, cable way branch or
 * restraint. These are checked in that order, so the first match wins. Ancillaries are classified
 * through the component they reference. For pipes, the result comes from the pipe specification
 * and is cached per specification in Caching.PipingCache.
 */
using System;
using Dravarix.Base.Addin.Elements;
using Aveva;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Design.Supports;
using Dravarix.Core.Elements.Design.Cabling;
using Dravarix.Base.Catalog.Pipework;
using System.Linq;

namespace Dravarix.Core.Elements.Helper
{
	/// <summary>
	/// Helper for routing related purposes.
	/// </summary>
	public static class Routing
	{
		/// <summary>
		/// Gets the <see cref="RoutingType"/> from the given <paramref name="element"/>.
		/// </summary>
		public static RoutingType GetRoutingType(IAddinElement element)
		{
			IElement usedElement = (element is IAncillary localAncillary) ? localAncillary.ComponentReference : element as IElement;

			if (!usedElement.IsUsable())
			{
				return RoutingType.Unknown;
			}

			if (ElementExtensions.TryGetOwnerWithType<IPipe>(usedElement, out IPipe owner, includingSelf: true))
			{
				var spec = owner.PipeSpecification;
				if (!spec.IsUsable())
				{
					// Without a usable specification, a pipe defaults to Pipe and nothing is
					// cached.
					return RoutingType.Pipe;
				}

				if (Caching.PipingCache.TryGetRoutingType(spec, out RoutingType result))
				{
					return result;
				}

				// A specification counts as cable tray when its Purpose is exactly TRAY or when
				// any direct text member reads TRAY ignoring case. For example, a text of "tray"
				// gives CableTray.
				result = (spec.Purpose == "TRAY") || spec.GetDirectMembersWithType<IText>().Any(text => text.SText.ToUpperInvariant() == "TRAY")
					? RoutingType.CableTray
					: RoutingType.Pipe;
				Caching.PipingCache.Register(spec, result);
				return result;
			}

			if (ElementExtensions.TryGetOwnerWithType<IHvac>(usedElement, out IHvac _, includingSelf: true))
			{
				return RoutingType.Hvac;
			}

			if (ElementExtensions.TryGetOwnerWithType<ICableWayBranch>(usedElement, out ICableWayBranch _, includingSelf: true))
			{
				return RoutingType.CableWay;
			}

			if (ElementExtensions.TryGetOwnerWithType<IRestraint>(usedElement, out IRestraint _, includingSelf: true))
			{
				return RoutingType.Rest;
			}

			return RoutingType.Unknown;
		}
	}
}
