/*
 * Records which design parameters, dataset member keys and pointset point numbers have been
 * requested for catalogue specs, logs any that the dataset or pointset lacks, and can later report
 * design parameters that no check ever asked about. Each Has method resolves the spec's dataset or
 * pointset, returns early when every requested name is already in that set's memo, otherwise tests
 * against the cached keys, then adds the names to the memo. The static dictionaries are shared by
 * all callers and are never cleared in this class. The Whitelist methods add names to the same
 * memos by set name, so whitelisted names count as checked.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Caching.DesignParameters;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Helper;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Debug.Catalog
{

    /// <summary>
    /// Provides methods to check, if all expected design parameters are defined in a catalogue dataset.
    /// </summary>
    public static class CatalogDesignParameterCheck
    {
        /// <summary>
        /// Per dataset, the names already passed to an all-of check, whether or not they were
        /// found; IdentifyUncheckedDesignParameters compares these with the dataset's full key
        /// list.
        /// </summary>
        private static Dictionary<IDataset, HashSet<string>> CheckedAllDesignParameters { get; } = new();
        /// <summary>
        /// Any-of checks are stored as one hyphen-joined string per requested group, not as single
        /// names.
        /// </summary>
        private static Dictionary<IDataset, HashSet<string>> CheckedAnyDesignParameters { get; } = new();
        private static Dictionary<IDataset, HashSet<string>> CheckedAllProperties { get; } = new();
        private static Dictionary<IDataset, HashSet<string>> CheckedAnyProperties { get; } = new();
        /// <summary>
        /// Lazily built set of each dataset's member keys, shared by both property checks so the
        /// member list is read only on the first check of a dataset.
        /// </summary>
        private static Dictionary<IDataset, HashSet<string>> ExistingProperties { get; } = new();

        /// <summary>
        /// Pointset counterpart of the checked and existing pairs, keyed by point number instead of
        /// name.
        /// </summary>
        private static IDictionary<IPointset, HashSet<int>> CheckedPoints { get; } = new Dictionary<IPointset, HashSet<int>>();
        private static IDictionary<IPointset, HashSet<int>> ExistingPoints { get; } = new Dictionary<IPointset, HashSet<int>>();


        public static bool HasAllDesignParameters(ICatSpec catSpec, params string[] names)
        {
            DravarixLog.Warning(
                $"Tried to execute Debug-only code in Release code! Please notify developer!");
            // A null or empty request counts as satisfied; a null spec falls through to the
            // missing-dataset branch through the null-conditional.
            if (names is null || names.Length is 0) return true;
            var dataset = catSpec?.DatasetOrNull;
            if (dataset is null)
            {
                DravarixLog.Catalog($"No Dataset found for {catSpec?.Name}");
                return false;
            }

            // Fast path: if every requested name was seen before for this dataset, report success
            // without consulting the cache, even if some of those names were missing when first
            // checked.
            if (CheckedAllDesignParameters.TryGetValue(dataset, out var checkedNames)
                && checkedNames.IsSupersetOf(names))
            {
                return true;
            }

            var cachedDesParas = DesignParameterKeysCache.GetFrom(dataset);

            var allExist = true;
            // Only names not yet in the memo are tested; checkedNames is null when the dataset has
            // no memo yet, and the ?? false treats that as not checked. Example: memo {A}, request
            // A, B tests only B.
            foreach (var name in names.Where(n => !(checkedNames?.Contains(n) ?? false)))
            {
                if (!cachedDesParas.KeyToIndex.ContainsKey(name))
                {
                    DravarixLog.Catalog($"Missing Design Parameter   for {catSpec.Name} in dataset {dataset.Name}: {name}");
                    allExist = false;
                }
            }

            // All requested names are recorded, missing ones included, so each missing name is
            // logged at most once per dataset.
            Whitelist(CheckedAllDesignParameters, dataset, names);
            return allExist;
        }

        public static bool HasAtLeastOneDesignParameter(ICatSpec catSpec, params string[] names)
        {
            DravarixLog.Warning(
                $"Tried to execute Debug-only code in Release code! Please notify developer!");
            if (names is null || names.Length is 0) return true;
            var dataset = catSpec?.DatasetOrNull;
            if (dataset is null)
            {
                DravarixLog.Catalog($"No Dataset found for {catSpec?.Name}");
                return false;
            }

            // The whole group becomes one key, so A, B and B, A are memoized separately and a
            // later request for just A is not covered by it.
            string joinedName = JoinNames(names);

            if (CheckedAnyDesignParameters.TryGetValue(dataset, out var checkedNames)
                && checkedNames.Contains(joinedName))
            {
                return true;
            }

            var cachedDesParas = DesignParameterKeysCache.GetFrom(dataset);

            // Succeeds as soon as one name is a design parameter key; a miss logs the whole group
            // in one entry.
            var found = names.Any(n => cachedDesParas.KeyToIndex.ContainsKey(n));

            if (!found)
            {
                DravarixLog.Catalog($"Missing Design Parameter   for {catSpec.Name} in dataset {dataset.Name}: None of {string.Join(" ", names)}");
            }

            // Recorded whether or not found, so a repeat of the same group returns true without
            // testing again.
            Whitelist(CheckedAnyDesignParameters, dataset, joinedName);
            return found;
        }

        /// <summary>
        /// Only datasets that went through HasAllDesignParameters or WhitelistAllDesignParameters
        /// are inspected; any-of checks do not count toward coverage here. Each key of such a
        /// dataset that is not in its memo is logged.
        /// </summary>
        public static void IdentifyUncheckedDesignParameters()
        {
            foreach (var kvp in CheckedAllDesignParameters)
            {
                var allDesParas = DesignParameterKeysCache.GetFrom(kvp.Key).OrderedKeys;

                foreach (var key in allDesParas)
                {
                    if (!kvp.Value.Contains(key))
                    {
                        DravarixLog.Catalog($"Existing Design Parameter left unchecked in dataset {kvp.Key}: {key}");
                    }
                }
            }
        }

        public static bool HasAllProperties(ICatSpec catSpec, params string[] names)
        {
            DravarixLog.Warning(
                $"Tried to execute Debug-only code in Release code! Please notify developer!");
            if (names is null || names.Length is 0) return true;
            var dataset = catSpec?.DatasetOrNull;
            if (dataset is null)
            {
                DravarixLog.Catalog($"No Dataset found for {catSpec?.Name}");
                return false;
            }

            if (CheckedAllProperties.TryGetValue(dataset, out var checkedNames)
                && checkedNames.IsSupersetOf(names))
            {
                return true;
            }

            // The first property check for a dataset snapshots its member keys, and that snapshot
            // is reused by every later property check of the same dataset.
            if (!ExistingProperties.TryGetValue(dataset, out var cachedMembers))
            {
                cachedMembers = new HashSet<string>(dataset.Members.Select(d => d.Key));
                ExistingProperties[dataset] = cachedMembers;
            }

            var allExist = true;
            // Unlike the design parameter check, every requested name is tested, including ones
            // already in the memo, so a request that misses the fast path can log a name that was
            // reported before.
            foreach (var name in names)
            {
                if (!cachedMembers.Contains(name))
                {
                    DravarixLog.Catalog($"Missing Reference Property for {catSpec.Name} in dataset {dataset.Name}: {name}");
                    allExist = false;
                }
            }

            Whitelist(CheckedAllProperties, dataset, names);
            return allExist;
        }

        public static bool HasAtLeastOneProperty(ICatSpec catSpec, params string[] names)
        {
            DravarixLog.Warning(
                $"Tried to execute Debug-only code in Release code! Please notify developer!");
            if (names is null || names.Length is 0) return true;
            var dataset = catSpec?.DatasetOrNull;
            if (dataset is null)
            {
                DravarixLog.Catalog($"No Dataset found for {catSpec?.Name}");
                return false;
            }

            // Same hyphen-joined group key as the any-of design parameter check, kept in a
            // separate memo.
            string joinedName = JoinNames(names);

            if (CheckedAnyProperties.TryGetValue(dataset, out var checkedNames)
                && checkedNames.Contains(joinedName))
            {
                return true;
            }

            if (!ExistingProperties.TryGetValue(dataset, out var existingNames))
            {
                existingNames = new HashSet<string>(dataset.Members.Select(d => d.Key));
                ExistingProperties[dataset] = existingNames;
            }

            // Shares ExistingProperties with HasAllProperties, so whichever runs first for a
            // dataset builds the snapshot.
            var found = names.Any(n => existingNames.Contains(n));

            if (!found)
            {
                DravarixLog.Catalog($"Missing Reference Propery for {catSpec.Name} in dataset {dataset.Name}: None of {string.Join(" ", names)}");
            }

            Whitelist(CheckedAnyProperties, dataset, joinedName);
            return found;
        }

        public static bool HasAllPoints(ICatSpec catSpec, params int[] points)
        {
            DravarixLog.Warning(
                $"Tried to execute Debug-only code in Release code! Please notify developer!");
            if (points is null || points.Length is 0) return true;

            // Points are checked against the spec's pointset rather than its dataset.
            var pointset = catSpec?.PointsetOrNull;
            if (pointset is null)
            {
                DravarixLog.Catalog($"No Pointset found for {catSpec?.Name}");
                return false;
            }

            if (CheckedPoints.TryGetValue(pointset, out var checkedNames)
                && checkedNames.IsSupersetOf(points))
            {
                return true;
            }

            if (!ExistingPoints.TryGetValue(pointset, out var existingNames))
            {
                // Point numbers of the pointset's members, cached per pointset like the property
                // keys.
                existingNames = new HashSet<int>(pointset.Members.Select(d => d.Number));
                ExistingPoints[pointset] = existingNames;
            }

            var allExist = true;
            // As with design parameters, only point numbers not yet in the memo are tested.
            foreach (var name in points.Where(n => !(checkedNames?.Contains(n) ?? false)))
            {
                if (!existingNames.Contains(name))
                {
                    DravarixLog.Catalog($"Missing PPoint for {catSpec.Name} in pointset {pointset.Name}: {name}");
                    allExist = false;
                }
            }

            Whitelist(CheckedPoints, pointset, points);
            return allExist;
        }

        /// <summary>
        /// Marks names as checked without testing them, looking the set up by name; the any-of
        /// variants join the names exactly as the checks do, so the order must match the later
        /// check's argument order for the whitelist to take effect.
        /// </summary>
        public static void WhitelistAllDesignParameters(string datasetName, params string[] names) =>
            Whitelist(CheckedAllDesignParameters, datasetName, names);
        public static void WhitelistAnyDesignParameters(string datasetName, params string[] names) =>
            Whitelist(CheckedAnyDesignParameters, datasetName, JoinNames(names));
        public static void WhitelistAllProperties(string datasetName, params string[] names) =>
            Whitelist(CheckedAllProperties, datasetName, names);
        public static void WhitelistAnyProperties(string datasetName, params string[] names) =>
            Whitelist(CheckedAnyProperties, datasetName, JoinNames(names));

        public static void WhitelistPoints(string pointsetName, params int[] points) =>
            Whitelist(CheckedPoints, pointsetName, points);

        /// <summary>
        /// Resolves setName to an element of type T and records the values; if no element is found,
        /// a log entry is written and nothing is recorded.
        /// </summary>
        private static void Whitelist<T, TU>(IDictionary<T, HashSet<TU>> checkedDict, string setName, params TU[] values) where T : class, IElement
        {
            if (ElementProvider.TryGetWithoutWarning(setName, out T set))
            {
                Whitelist(checkedDict, set, values);
            }
            else
            {
                DravarixLog.Catalog($"No set with name »{setName}« found.");
            }
        }

        /// <summary>
        /// Creates the per-set memo on first use and merges values into it; duplicate values
        /// collapse in the HashSet.
        /// </summary>
        private static void Whitelist<T, TU>(IDictionary<T, HashSet<TU>> checkedDict, T set, params TU[] values)
        {
            if (!checkedDict.TryGetValue(set, out var checkedProps))
            {
                checkedProps = new HashSet<TU>();
                checkedDict[set] = checkedProps;
            }
            checkedProps.UnionWith(values);
        }

        /// <summary>
        /// Example: names Length and Width give the key Length-Width.
        /// </summary>
        private static string JoinNames(params string[] names) => string.Join("-", names);
    }

}
