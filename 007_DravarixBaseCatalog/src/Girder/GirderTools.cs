/*
 * Assembles a girder from a pool of synchronizable items and makes each connection point aware of
 * the other points on the same girder.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Girder
{
	public static class GirderTools
	{
		/// <summary>
		/// A connection point with the section as its attached element becomes the start or end
		/// point by its side, and otherwise an interior point. If several points share a side, the
		/// last one wins. Points that own the section, and pipe supports owned by it, are added as
		/// interior points. All other items are ignored.
		/// </summary>
		public static IGirder GetConfiguredGirder(IAddinSectionElement section, IEnumerable<ISynchronizable> availablePoints)
		{
			IConnectionPoint startPoint = null;
			IConnectionPoint endPoint = null;
			IList<ISynchronizable> interiorPoints = new List<ISynchronizable>();

			foreach (var p in availablePoints)
			{
				if (p is IConnectionPoint connectionPoint)
				{
					if (connectionPoint.Data.HasAsAttached(section))
					{
						if (connectionPoint.Data.Side.IsPartlyIn(ConnectionSide.Start))
						{
							startPoint = connectionPoint;
						}
						else if (connectionPoint.Data.Side.IsPartlyIn(ConnectionSide.End))
						{
							endPoint = connectionPoint;
						}
						else
						{
							interiorPoints.Add(p);
						}
					}
					else if (connectionPoint.Data.HasAsOwning(section))
					{
						interiorPoints.Add(p);
					}
				}
				else
				{
					if (p is IPipeSupport pipeSupport)
					{
						if (pipeSupport.Data.IsOwning(section))
						{
							interiorPoints.Add(p);
						}
					}
				}
			}

			return new Girder(section, startPoint, endPoint, interiorPoints);
		}

		public static void LinkConnectionPoints(IConnectionPoint start, IConnectionPoint end, IEnumerable<IConnectionPoint> interiorPoints)
		{
			// Missing start or end points are dropped. Each point receives the whole array,
			// including itself.
			IConnectionPoint[] all = interiorPoints.Concat(new[] { start, end }).Where(p => p != null).ToArray();
			foreach (var p in all)
			{
				p.AddRelatedPoints(all);
			}
		}
	}
}
