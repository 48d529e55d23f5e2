/*
 * Builds a Girder from a section and a pool of candidate links, and cross-links connection points.
 * GetConfiguredGirder sorts each candidate into start, end or interior by its relation to the
 * section. The Girder constructor then calls LinkConnectionPoints on the result.
 */
namespace Dravarix.Core.Construction.Girder
{
    using Dravarix.Base.Catalog.Infrastructure;
    using Dravarix.Core.Listing.Data;
    using Dravarix.Core.Construction.Global;
    using Dravarix.Core.Construction.ConnectionPoint;
    using Dravarix.Core.Construction.Structures;    
    using System.Collections.Generic;   
    using System.Linq;
    using Dravarix.Base.Utils;
    using Dravarix.Base.Catalog.Elements.Helper;
    using Dravarix.Base.Catalog.Elements;
    using Dravarix.Core.Construction.Synchronizing;
    using Dravarix.Core.Construction.PipeSupport;
    using Dravarix.Core.Elements.Helper;
    using Dravarix.Base.Catalog.Synchronizing;

    public static class GirderTools
    {
        public static IGirder GetConfiguredGirder(ISectionLike section, IEnumerable<ISynchronizable> availablePoints)
        {
            IConnectionPoint start = null;
            IConnectionPoint end = null;

            IList<ISynchronizable> interior = new List<ISynchronizable>();

            // Attached connection points whose side is partly in BottomInner become the start, and
            // those partly in TopInner become the end; any other attached point is treated as
            // interior. Owning connection points and owning pipe supports are interior too, and
            // everything else is dropped. BottomInner is tested first, and a later match
            // overwrites an earlier one.
            foreach(var point in availablePoints)
            {
                if(point is IConnectionPoint connection)
                {
                    if(connection.Data.HasAsAttached(section))
                    {
                        if(connection.Data.Side.IsPartlyIn(ConnectionSide.BottomInner))
                        {
                            start = connection;
                            continue;
                        }
                        else if(connection.Data.Side.IsPartlyIn(ConnectionSide.TopInner))
                        {
                            end = connection;
                            continue;
                        }
                        else
                        {
                            interior.Add(point);
                            continue;
                        }
                    }
                    else if(connection.Data.HasAsOwning(section))
                    {
                        interior.Add(point);
                        continue;
                    }
                }
                else if(point is IPipeSupport pipeSupport)
                {
                    if(pipeSupport.Data.IsOwning(section))
                    {
                        interior.Add(point);
                        continue;
                    }
                }
            }

            return new Girder(section, start, end, interior);
        }
        public static void LinkConnectionPoints(IConnectionPoint start, IConnectionPoint end, IEnumerable<IConnectionPoint> interiorPoints)
        {
            // Interior points come first, then start and end, and nulls are removed. Each point
            // receives the whole array, itself included. With one interior point, a start and no
            // end, each of the two points gets both.
            var allPoints = interiorPoints.Concat(new[] { start, end }).Where(p => p != null).ToArray();

            foreach(var points in allPoints)
            {
                points.AddRelatedPoints(allPoints);
            }
        }       
    }
}
