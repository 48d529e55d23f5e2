/*
 * Turns a catalogue specification and a p-line key into an axis angle. It keeps two static caches.
 * The first maps a specification to its structural point set, and a missing set is stored as null
 * so its warning is logged once. The second maps each point set to a key-to-angle table, which
 * Register builds when the set is first seen. CatalogCache clears both caches after GetWork.
 * Unlike PipingCache.Register, filling these caches does not depend on CatalogCache.Active. Every
 * failure path returns 0.
 */
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Catalogue;
using System.Collections.Generic;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Caching
{
    internal static class PLineCache
    {
        internal static int GetAngle(ICatSpec catSpec, string pLineKey)
        {
            if (!CatSpecPLineSetDict.TryGetValue(catSpec, out var plineSet))
            {
                // The specification itself is tried as a structural component first, and then its
                // catalogue component.
                plineSet = (catSpec as IStructuralCatalogueComponent ?? catSpec.CatalogueComponentOrNull as IStructuralCatalogueComponent)?.StructuralPointset;
                if (plineSet == null)
                {
                    DravarixLog.Warning($"Profile {catSpec} has apparently no PLine set.");
                }

                // A null set is cached too, so a profile without a p-line set is warned about only
                // once until Clear runs.
                CatSpecPLineSetDict[catSpec] = plineSet;
            }

            if (plineSet == null)
            {
                return 0;
            }

            if (!PLineDict.TryGetValue(plineSet, out var plines))
            {
                plines = Register(plineSet);
            }

            // The point set is registered even when the key is null, so its table is built on the
            // first call either way.
            if (pLineKey == null)
            {
                return 0;
            }

            if (!plines.TryGetValue(pLineKey, out var axis))
            {
                // Missing keys are not cached, so this error is logged again on each call with the
                // same key.
                DravarixLog.Error($"Expected pLine »{pLineKey}« does not exist for {catSpec}.");
                return 0;
            }

            return axis;
        }

        private static IDictionary<string, int> Register(IStructuralPointset plineSet)
        {
            var plines = new Dictionary<string, int>();
            // The table is stored before it is filled, and each p-line with a usable key and axis
            // name is added to it.
            PLineDict[plineSet] = plines;
            foreach (var pLine in plineSet.GetAllMembersOfType<IPLineElement>())
            {
                var pLineKey = pLine.Key;
                if (pLineKey == null)
                {
                    DravarixLog.Warning($"PLine {pLine} has no axis key.");
                    continue;
                }

                var axis = pLine.AxisName;
                if (axis == null)
                {
                    DravarixLog.Warning($"PLine {pLine} has no axis name.");
                    continue;
                }

                // Spaces are removed before the lookup, so "- X" matches "-X".
                axis = axis.Replace(" ", "");
                if (!KnownAxisStrings.TryGetValue(axis, out var angle))
                {
                    // An unknown axis falls back to 0, the same angle as "Y".
                    angle = DefaultAxisAngle;
                    DravarixLog.Warning($"Unknown axis expression »{axis}«, using fallback of {angle}.");
                }
                plines[pLineKey] = angle;
            }

            return plines;
        }

        private static IDictionary<ICatSpec, IStructuralPointset> CatSpecPLineSetDict { get; } = new Dictionary<ICatSpec, IStructuralPointset>();
        private static IDictionary<IStructuralPointset, IDictionary<string, int>> PLineDict { get; } = new Dictionary<IStructuralPointset, IDictionary<string, int>>();
        private const int DefaultAxisAngle = 0;

        /// <summary>
        /// The axis strings use the default case-sensitive comparer, so "x" is not matched by "X"
        /// and gets the fallback.
        /// </summary>
        private static IDictionary<string, int> KnownAxisStrings { get; } = new Dictionary<string, int>
        {
            { "X", -90 },
            { "Y", 0 },
            { "-X", 90 },
            { "-Y", 180 },
        };

        internal static void Clear()
        {
            CatSpecPLineSetDict?.Clear();
            PLineDict?.Clear();
        }
    }
}
