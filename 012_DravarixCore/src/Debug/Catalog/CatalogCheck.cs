/*
 * For one catalogue specification at a time, checks that its dataset has given design parameters
 * or properties and that its pointset has given point numbers, logging each absence to the catalog
 * log. Per-set dictionaries remember which names or numbers were already checked, and a call whose
 * names are all remembered returns true at once. Names are remembered whether they were found or
 * not, and at-least-one checks remember the joined list as one entry. The Whitelist methods
 * pre-fill the same dictionaries by set name, and IdentifyUncheckedDesignParameters later logs
 * design parameters missing from a dataset's remembered set.
 */
using Dravarix.Base.Utils.App;
using Dravarix.Base.Utils;
using Dravarix.Core.Caching.DesignParameters;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Helper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Debug.Catalog
{
    public static class CatalogCheck
    {
        /// <summary>
        /// Keyed by dataset, this holds each name passed to HasAllDesignParameters or
        /// WhitelistAllDesignParameters for that dataset.
        /// </summary>
        private static Dictionary<IDataset, HashSet<string>> CheckedAllDesignParameters { get; } = new Dictionary<IDataset, HashSet<string>>();
        /// <summary>
        /// Holds joined name lists, such as "A-B" for names A and B, with one entry per distinct
        /// list and order.
        /// </summary>
        private static Dictionary<IDataset, HashSet<string>> CheckedAnyDesignParameters { get; } = new Dictionary<IDataset, HashSet<string>>();
        private static Dictionary<IDataset, HashSet<string>> CheckedAllProperties { get; } = new Dictionary<IDataset, HashSet<string>>();
        private static Dictionary<IDataset, HashSet<string>> CheckedAnyProperties { get; } = new Dictionary<IDataset, HashSet<string>>();
        /// <summary>
        /// Caches each dataset's member keys so later property checks do not read the dataset
        /// again.
        /// </summary>
        private static Dictionary<IDataset, HashSet<string>> ExistingProperties { get; } = new Dictionary<IDataset, HashSet<string>>();
        private static IDictionary<IPointset, HashSet<int>> CheckedPoints { get; } = new Dictionary<IPointset, HashSet<int>>();
        private static IDictionary<IPointset, HashSet<int>> ExistingPoints { get; } = new Dictionary<IPointset, HashSet<int>>();

        public static bool HasAllDesignParameters(ICatSpec catSpec, params string[] names)
        {
            // Each call logs this warning before any check, including calls that then pass.
            DravarixLog.Warning("Tried to execute Debug-only code in Release code! Please notify developer!");
            // With no names there is nothing to require, so the check passes before any dataset
            // lookup.
            if (names is null || names.Length == 0) return true;
            var dataset = catSpec?.DatasetOrNull;
            // A missing dataset fails the check and nothing is remembered, so the next call for it
            // logs again.
            if (dataset is null)
            {
                DravarixLog.Catalog("No Dataset found for " + catSpec?.FullName);
                return false;
            }
            // For example, after a call with A and B, a call with just B returns true here, while
            // a call with A and C goes on and tests only C.
            if (CheckedAllDesignParameters.TryGetValue(dataset, out var checkedNames) &&
                checkedNames.IsSupersetOf(names))
            {
                return true;
            }
            // Presence is decided by the KeyToIndex lookup of the dataset's cached design
            // parameter keys.
            var cachedDesParas = DesignParameterKeysCache.GetFrom(dataset);
            var result = true;
            // Names remembered from earlier calls are skipped, so a missing name is not logged
            // again by later calls.
            foreach (var name in names.Where(n => !(checkedNames?.Contains(n) ?? false)))
            {
                if (!cachedDesParas.KeyToIndex.ContainsKey(name))
                {
                    DravarixLog.Catalog("Missing Design Parameter   for " + catSpec.FullName + " in dataset " + dataset.FullName + ": " + name);
                    result = false;
                }
            }
            // Records every requested name, found or not, so repeating the same call returns true
            // without logging.
            Whitelist(CheckedAllDesignParameters, dataset, names);
            return result;
        }
        public static bool HasAtLeastOneDesignParameter(ICatSpec catSpec, params string[] names)
        {
            DravarixLog.Warning("Tried to execute Debug-only code in Release code! Please notify developer!");
            if (names is null || names.Length == 0) return true;
            var dataset = catSpec?.DatasetOrNull;
            if (dataset is null)
            {
                DravarixLog.Catalog("No Dataset found for " + catSpec?.FullName);
                return false;
            }
            // The cache key depends on order, so A,B and B,A are separate entries.
            var joinedNames = JoinNames(names);
            if (CheckedAnyDesignParameters.TryGetValue(dataset, out var checkedNames) &&
                checkedNames.Contains(joinedNames))
            {
                return true;
            }
            var cachedDesParas = DesignParameterKeysCache.GetFrom(dataset);
            // Passes when any one name is a key; the names that were found are not recorded
            // individually.
            var result = names.Any(n => cachedDesParas.KeyToIndex.ContainsKey(n));
            if (!result)
            {
                DravarixLog.Catalog("Missing Design Parameter   for " + catSpec.FullName + " in dataset " + dataset.FullName + ": None of " + string.Join(" ", names));
            }
            Whitelist(CheckedAnyDesignParameters, dataset, joinedNames);
            return result;
        }
        public static void IdentifyUncheckedDesignParameters()
        {
            foreach (var datasetAndNames in CheckedAllDesignParameters)
            {
                var cachedDesParas = DesignParameterKeysCache.GetFrom(datasetAndNames.Key);
                // Walks the keys of each dataset that went through an all-check or its whitelist.
                foreach (var key in cachedDesParas.OrderedKeys)
                {
                    if (!datasetAndNames.Value.Contains(key))
                    {
                        DravarixLog.Catalog(string.Format("Existing Design Parameter left unchecked in dataset {0}: {1}", datasetAndNames.Key, key));
                    }
                }
            }
        }
        public static bool HasAllProperties(ICatSpec catSpec, params string[] names)
        {
            DravarixLog.Warning("Tried to execute Debug-only code in Release code! Please notify developer!");
            if (names is null || names.Length == 0) return true;
            var dataset = catSpec?.DatasetOrNull;
            if (dataset is null)
            {
                DravarixLog.Catalog("No Dataset found for " + catSpec?.FullName);
                return false;
            }
            if (CheckedAllProperties.TryGetValue(dataset, out var checkedNames) &&
                checkedNames.IsSupersetOf(names))
            {
                return true;
            }
            if (!ExistingProperties.TryGetValue(dataset, out var existingNames))
            {
                // Built from the dataset's member keys on first use and reused for that dataset
                // afterwards.
                existingNames = new HashSet<string>(dataset.Members.Select(d => d.Key));
                ExistingProperties[dataset] = existingNames;
            }
            var result = true;
            // Unlike the design-parameter check, every requested name is tested here, including
            // names remembered by an earlier call.
            foreach (var name in names)
            {
                if (!existingNames.Contains(name))
                {
                    DravarixLog.Catalog("Missing Reference Property for " + catSpec.FullName + " in dataset " + dataset.FullName + ": " + name);
                    result = false;
                }
            }
            Whitelist(CheckedAllProperties, dataset, names);
            return result;
        }
        public static bool HasAtLeastOneProperty(ICatSpec catSpec, params string[] names)
        {
            DravarixLog.Warning("Tried to execute Debug-only code in Release code! Please notify developer!");
            if (names is null || names.Length == 0) return true;
            var dataset = catSpec?.DatasetOrNull;
            if (dataset is null)
            {
                DravarixLog.Catalog("No Dataset found for " + catSpec?.FullName);
                return false;
            }
            var joinedNames = JoinNames(names);
            if (CheckedAnyProperties.TryGetValue(dataset, out var checkedNames) &&
                checkedNames.Contains(joinedNames))
            {
                return true;
            }
            if (!ExistingProperties.TryGetValue(dataset, out var existingNames))
            {
                existingNames = new HashSet<string>(dataset.Members.Select(d => d.Key));
                ExistingProperties[dataset] = existingNames;
            }
            var result = names.Any(n => existingNames.Contains(n));
            if (!result)
            {
                DravarixLog.Catalog("Missing Reference Propery for " + catSpec.FullName + " in dataset " + dataset.FullName + ": None of " + string.Join(" ", names));
            }
            Whitelist(CheckedAnyProperties, dataset, joinedNames);
            return result;
        }
        public static bool HasAllPoints(ICatSpec catSpec, params int[] points)
        {
            DravarixLog.Warning("Tried to execute Debug-only code in Release code! Please notify developer!");
            if (points is null || points.Length == 0) return true;
            var pointset = catSpec?.PointsetOrNull;
            if (pointset is null)
            {
                DravarixLog.Catalog("No Pointset found for " + catSpec?.FullName);
                return false;
            }
            // Uses the same shortcut with point numbers: once 1, 2 and 3 are checked, a call for 2
            // returns true at once.
            if (CheckedPoints.TryGetValue(pointset, out var checkedPoints) &&
                checkedPoints.IsSupersetOf(points))
            {
                return true;
            }
            if (!ExistingPoints.TryGetValue(pointset, out var existingNumbers))
            {
                // Existing numbers come from the Number values of the pointset members and are
                // cached per pointset.
                existingNumbers = new HashSet<int>(pointset.Members.Select(d => d.Number));
                ExistingPoints[pointset] = existingNumbers;
            }
            var result = true;
            foreach (var point in points.Where(n => !(checkedPoints?.Contains(n) ?? false)))
            {
                if (!existingNumbers.Contains(point))
                {
                    DravarixLog.Catalog(string.Format("Missing PPoint for {0} in pointset {1}: {2}", catSpec.FullName, pointset.FullName, point));
                    result = false;
                }
            }
            Whitelist(CheckedPoints, pointset, points);
            return result;
        }

        /// <summary>
        /// Takes a set name and pre-fills the dictionary the matching check reads, so whitelisted
        /// names count as checked and IdentifyUncheckedDesignParameters does not report them.
        /// </summary>
        public static void WhitelistAllDesignParameters(string datasetName, params string[] names) => Whitelist(CheckedAllDesignParameters, datasetName, names);
        /// <summary>
        /// The names are joined first, so whitelisting X and Y covers only a later at-least-one
        /// check with exactly X, then Y.
        /// </summary>
        public static void WhitelistAnyDesignParameters(string datasetName, params string[] names) => Whitelist(CheckedAnyDesignParameters, datasetName, JoinNames(names));
        public static void WhitelistAllProperties(string datasetName, params string[] names) => Whitelist(CheckedAllProperties, datasetName, names);
        public static void WhitelistAnyProperties(string datasetName, params string[] names) => Whitelist(CheckedAnyProperties, datasetName, JoinNames(names));
        public static void WhitelistPoints(string pointsetName, params int[] points) => Whitelist(CheckedPoints, pointsetName, points);

        /// <summary>
        /// Resolves the set by name through ElementFactory as type T; an unknown name is logged and
        /// nothing is recorded.
        /// </summary>
        private static void Whitelist<T, TU>(IDictionary<T, HashSet<TU>> checkedDict, string setName, params TU[] values)
            where T : class, IElement
        {
            if (!ElementFactory.TryGet(setName, out T set))
            {
                DravarixLog.Catalog("No set with name »" + setName + "« found.");
                return;
            }
            Whitelist(checkedDict, set, values);
        }
        /// <summary>
        /// Creates the set's entry on first use and then adds the values; duplicates collapse in
        /// the hash set.
        /// </summary>
        private static void Whitelist<T, TU>(IDictionary<T, HashSet<TU>> checkedDict, T set, params TU[] values)
        {
            if (!checkedDict.TryGetValue(set, out var checkedValues))
            {
                checkedValues = new HashSet<TU>();
                checkedDict[set] = checkedValues;
            }
            checkedValues.UnionWith(values);
        }
        /// <summary>
        /// Joins with a hyphen, so names X and Y become "X-Y".
        /// </summary>
        private static string JoinNames(params string[] names) => string.Join("-", names);
    }
}
