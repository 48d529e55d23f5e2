/*
 * Helpers that change a connection point's chosen package by passing the result of the current
 * build package's With, with one part replaced, back to ChoosePackage. ApplyNextCutmode steps
 * through cut settings until the attached girder's cut length changes.
 */
using System;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Catalog.Girder;

namespace Dravarix.Core.Construction.ConnectionPoint
{
    public static class ConnectionPointExtensions
    {
        public static void ApplyNextCutmode(this IConnectionPoint point)
        {
            double length = point.AttachedGirder.Section.GetCutLength();
            // Without a cut setting on the build package the fallback setting is used; this value
            // is also the stop marker for the cycle.
            CutSetting initialCutSetting = point.Data.BuildPackage.CutSetting ?? CutProvider.FallbackSetting;
            CutSetting currentCutSetting = initialCutSetting;
            point.ChooseSameWith(currentCutSetting);
            // Continues while the length differs by less than 100e-3, rebuilding after each choice
            // so GetCutLength sees it; for example 2.5 before and 2.5 again continues, 2.35 stops.
            // Returning to the initial setting ends the loop.
            while (Math.Abs(length - point.AttachedGirder.Section.GetCutLength()) < 100e-3)
            {
                currentCutSetting = CutProvider.GetNextCutSetting(currentCutSetting);
                if (currentCutSetting.Equals(initialCutSetting)) break;
                point.ChooseSameWith(currentCutSetting);
                point.AttachedGirder.Rebuild();
            }
        }
        
        public static void ChooseSameWith(this IConnectionPoint point, SteelPackage package)
        {
            // A null point is ignored without error.
            if (point == null) return;
            point.ChoosePackage(point.Data.BuildPackage.With(package));
        }
        
        public static void ChooseSameWith(this IConnectionPoint point, SmallPartSetting smallPart)
        {
            if (point == null) return;
            point.ChoosePackage(point.Data.BuildPackage.With(smallPart));
        }

        public static void ChooseSameWith(this IConnectionPoint point, CutSetting cutSetting)
        {
            if (point == null) return;
            point.ChoosePackage(point.Data.BuildPackage.With(cutSetting));
        }
    }
}
