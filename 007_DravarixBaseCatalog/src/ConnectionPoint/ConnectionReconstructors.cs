using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Listing.Description;
using Dravarix.Base.Catalog.Migration;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Steelwork.Regular;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Base.Utils.Registration.Base;

namespace Dravarix.Base.Catalog.ConnectionPoint
{
    /// <summary>
    /// Functions to determine steelwork elements most likely to be packages of given identifiable design elements.
    /// </summary>
    public static class ConnectionReconstructors
    {
        /// <summary>
        /// A preconfigured item number, descriptions and weight configuration around collecting elements.
        /// </summary>
        private static readonly IDescriptionConfig PartsConfig = new DescriptionConfig
            (
                DravarixLanguage.English,
                ItemNumberMode.Original,
                WeightMode.Installation,
                ItemDataVariantType.Default,
                DescriptionType.Normal | DescriptionType.Virtual | DescriptionType.Invalid
            );
        
        /// <summary>
        /// A function to reconstruct the fittings of a connection based on the given reconstruction algorithm.
        /// It takes old fittings as a specification and a chooser where the result should be based on and creates
        /// new fittings that might be similar.
        /// </summary>
        public static System.Func<IList<IAddinDesignElement>, IConnectionChooser, ICollection<IPackage>>
            DefaultReconstructor { get; }
            = (oldFittings, chooser) =>
                ReconstructPackages(oldFittings, chooser, withFallback: true, out _);

        /// <summary>
        /// A public function to reconstruct the packages of a connection based on the given connection elements
        /// and the available packages of a (joint connection) chooser.
        /// It includes the use of a fallback function to match packages that are maybe identical but not registered.
        /// </summary>
        /// <param name="connectionElements">The connection to be reconstructed as packages.</param>
        /// <param name="chooser">The chooser that contains available packages etc.</param>
        /// <param name="withFallback">Whether to apply a fallback algorithm when no package is found.</param>
        /// <param name="outRowIdentifier">The row (!) identifier in case that the results can be cached.</param>
        /// <returns>A collection of packages such that identical packages are normally the same elements.</returns>
        public static ICollection<IPackage> ReconstructPackages(
            IList<IAddinDesignElement> connectionElements, IConnectionChooser chooser, bool withFallback,
            out RowIdentifier outRowIdentifier)
        {
            // some side parameters to be spit back out
            outRowIdentifier = null;
            
            // get all identifiers of the connection itself
            var allIdentifiers = new List<IIdentifier>();
            var success = true;
            foreach (var element in connectionElements)
            {
                if (element is IAddinJointElement)
                    continue;
                
                var id = IdentificationRegistry.GetIdentifierOrNull(element, connectionElements, chooser.Analyser.SteelPreSelectionData);
                if (id != null)
                    allIdentifiers.Add(id);
                else
                {
                    DravarixLog.Warning(string.Format("Cannot directly identify »{0}«.", element));
                    success = false;
                    break;
                }
            }

            // if we're still successful, get all packages where all these identifiers can be in
            if (success)
            {
                var rowIdentifier = new RowIdentifier(allIdentifiers);
                outRowIdentifier = rowIdentifier;
                var result = chooser.AvailableUserPackages
                    .Where(p => p.Id.Equals(rowIdentifier))
                    .ToList();

                if (result.Count > 0)
                    return result;
            }
                
            // if not successful (or not found) and we have a fallback functionality, try the fallback to reconstruct
            // the fittings so far
            if (withFallback && connectionElements.OfType<IAddinFittingElement>().Any())
            {
                // do it
                DravarixLog.Warning("A connection was not directly identified. Trying fallback.");
                
                // try reconstruction with fittings' blueprint matching
                if (TryReconstructThroughBlueprints(chooser, out var packages))
                    return packages;

                // try reconstruction with fittings' parts matching
                if (TryReconstructThroughParts(chooser, out packages))
                    return packages;
                
                // finally, try reconstruction with fittings' item number matching
                if (ReconstructThroughItemNumbers(chooser, out var ret))
                    return ret;
            }
            
            // otherwise return an empty collection
            DravarixLog.Warning("No connection identified.");
            return new List<IPackage>();
        }

        /// <summary>
        /// A private function to reconstruct the packages of a connection by assuming that identical connections
        /// are created through objects with the same identifiers.
        /// It includes the use of relative position matching and a fallback function to match packages that are maybe
        /// identical but not registered.
        /// </summary>
        /// <param name="chooser">The chooser that contains available packages etc.</param>
        /// <param name="packages">A collection of packages such that identical packages are normally the same elements.</param>
        /// <returns>Whether the reconstruction was successful.</returns>
        private static bool TryReconstructThroughBlueprints(IConnectionChooser chooser, out ICollection<IPackage> packages)
        {
            // get all fitting blueprints such that candidates contain all of them
            var blueprints = GetBlueprintsWithAxesOfFittings(chooser);

            // create full matches
            var matchesByBlueprint = GetFullMatches<IBlueprint>(
                chooser.AvailableUserPackages,
                blueprints.Select(p => p.Item1).ToList(),
                GetBlueprintsOfPackage);
            
            // create full matches with maybe more
            var matchesByBlueprintWithAxis = GetFullMatches(
                matchesByBlueprint,
                blueprints,
                package => GetBlueprintsWithAxesOfPackage(package, chooser),
                GetSameBlueprintWithAxisOrNull);

            // decide which result is better and output
            packages = matchesByBlueprintWithAxis.Any() ? matchesByBlueprintWithAxis : matchesByBlueprint;
            return packages.Count > 0;
        }
        
        /// <summary>
        /// A private function to reconstruct the packages of a connection by assuming that identical connections
        /// are made of parts of fittings that lead to the same part description (but where blueprints may vary).
        /// It includes a fallback function to match packages that are maybe identical but not registered.
        /// </summary>
        /// <param name="chooser">The chooser that contains available packages etc.</param>
        /// <param name="packages">A collection of packages such that identical packages are normally the same elements.</param>
        /// <returns>Whether the reconstruction was successful.</returns>
        private static bool TryReconstructThroughParts(IConnectionChooser chooser, out ICollection<IPackage> packages)
        {
            // get all fitting parts such that candidates contain all of them
            var candidateParts = GetPartsWithAxesOfFittings(chooser);
            
            // create full matches
            var matchesByParts = GetFullMatches(
                chooser.AvailableUserPackages,
                candidateParts.Select(p => p.Item1).ToList(),
                GetPartsOfPackage,
                GetSamePartsOrNull);

            // create full matches with maybe more
            var matchesByPartsWithAxis = GetFullMatches(
                matchesByParts,
                candidateParts,
                package => GetPartsWithAxesOfPackage(package, chooser),
                GetSamePartsWithAxisOrNull);

            // decide which result is better
            packages = matchesByPartsWithAxis.Any() ? matchesByPartsWithAxis : matchesByParts;
            return packages.Count > 0;
        }
        
        /// <summary>
        /// A private function to reconstruct the packages of a connection by assuming that identical connections
        /// are made of fittings with the same item numbers.
        /// </summary>
        /// <param name="chooser">The chooser that contains available packages etc.</param>
        /// <param name="ret">An ordered(!) collection of packages such that identical packages are normally the same elements.</param>
        /// <returns>Whether the reconstruction was successful.</returns>
        private static bool ReconstructThroughItemNumbers(IConnectionChooser chooser, out List<IPackage> ret)
        {
            // build a configuration to obtain normal and invalid descriptions
            var config = new DescriptionConfig
                (
                    DravarixLanguage.English,
                    ItemNumberMode.Original,
                    WeightMode.Installation,
                    ItemDataVariantType.Default,
                    DescriptionType.Normal | DescriptionType.Invalid
                );

            // get joint and attached section of the selection
            var joint = (chooser as ConnectionChooser)?.Joint;
            var sec = (chooser as ConnectionChooser)?.Attached;

            // make non-empty, sorted
            var allIds = GetDescriptionsOfFittings(chooser, joint, sec, config)
                .Select(d => d.ItemNumber)
                .Where(i => !string.IsNullOrEmpty(i))
                .OrderBy(i => i)
                .ToList();
            
            // create results
            ret = GetFullMatches(
                    chooser.AvailableUserPackages,
                    allIds,
                    p => GetDescriptionsOfPackage(p, config))
                .ToList();

            // sort again due to active beam profile
            var currentBeamData =
                (AddinProfileDataRegistry.Instance.GetOrNull(sec?.Blueprint.CatalogId) as MigrationProfileData)
                ?.ActiveProfileData;
            if (ret.Count > 1)
            {
                // prefer bottom-up attached fitting
                var bottomAttached = ret.FirstOrDefault(
                    p => p.Bricks.OfType<IPositionedSteelBrick>().Any(
                        b => b.Positioning.IsPartlyIn(Steelwork.Positioning.Bottom, Steelwork.Positioning.CenterBottom)));
                if (bottomAttached != null)
                {
                    ret.Remove(bottomAttached);
                    ret.Insert(0, bottomAttached);
                }
                
                // prefer attached fittings with the same console profile
                if (currentBeamData != null && currentBeamData.IsConsole)
                {
                    var sameProfile = ret.FirstOrDefault(
                        p => currentBeamData.Equals((p.Bricks.OfType<ConsoleBrick>().FirstOrDefault()?.Data as ConsoleSteelworkData)?.ProfileData));
                    if (sameProfile != null)
                    {
                        ret.Remove(sameProfile);
                        ret.Insert(0, sameProfile);
                    }
                }
            }
            
            // return whether anything was found
            return ret.Count > 0;
        }
        
        /// <summary>
        /// A function to get the packages whose data contain all required data, keeping only those packages
        /// whose remaining data is not a strict superset of another matching package's remaining data.
        /// It requires a function to obtain each package's data and optionally a function to find a matching
        /// data within a collection.
        /// </summary>
        /// <param name="availablePackages">The steelwork packages available.</param>
        /// <param name="requiredDatas">The data of the required fittings.</param>
        /// <param name="getDatasFunc">A function that returns the available data of each package to compare.</param>
        /// <param name="getSameOrNullFunc">A function to compare each candidate's data through both.</param>
        /// <typeparam name="T">The data type of each package to compare.</typeparam>
        /// <returns>A collection of packages that fully match with the least remaining data.</returns>
        private static ICollection<IPackage> GetFullMatches<T>(
            IEnumerable<IPackage> availablePackages, ICollection<T> requiredDatas,
            System.Func<IPackage, IEnumerable<T>> getDatasFunc,
            System.Func<ICollection<T>, T, T> getSameOrNullFunc = null) where T : class
        {
            // build results type
            IDictionary<IPackage, ICollection<T>> ret = new Dictionary<IPackage, ICollection<T>>();
            
            // define default comparison function by objects
            getSameOrNullFunc ??= GetSameOrNullDef;

            // work through each package
            foreach (var package in availablePackages)
            {
                // determine candidates
                var possibility = getDatasFunc(package).ToList();
                
                // determine whether all identifiers can be found
                var allMatch = true;
                foreach (var id in requiredDatas)
                {
                    var sameOrNull = getSameOrNullFunc(possibility, id);
                    if (sameOrNull != null)
                        possibility.Remove(sameOrNull);
                    else
                    {
                        allMatch = false;
                        break;
                    }
                }
                if (!allMatch)
                    continue;
                
                // check if ret is a superset or the other way round
                var superSets = new List<IPackage>();
                var dominate = false;
                foreach (var allIds in ret)
                {
                    // check if possibility is a strict subset of allIds
                    if (IsSubsetOf(possibility, allIds.Value, false, getSameOrNullFunc))
                        superSets.Add(allIds.Key);
                    
                    dominate = dominate || IsSubsetOf(allIds.Value, possibility, false, getSameOrNullFunc);
                }

                // remove superSets and add only if necessary
                foreach (var package2 in superSets)
                    ret.Remove(package2);
                if (!dominate)
                    ret[package] = possibility;
            }
            
            // return results
            return ret.Keys;
        }
        
        /// <summary>
        /// A private function to get all blueprints and relative axes of connected fittings.
        /// </summary>
        /// <param name="chooser">The chooser to include fittings of.</param>
        /// <returns>A sorted collection of blueprints and relative axes of the chooser's connected fittings.</returns>
        private static IList<System.Tuple<IBlueprint, ModelAxis>> GetBlueprintsWithAxesOfFittings(IConnectionChooser chooser)
        {
            IList<System.Tuple<IBlueprint, ModelAxis>> ret = new List<System.Tuple<IBlueprint, ModelAxis>>();
            foreach (var fitting in GetRelevantFittings(chooser))
                ret.Add(new System.Tuple<IBlueprint, ModelAxis>(fitting.Blueprint, fitting.PLineIdentifier.PLineAxis));
            return ret;
        }

        /// <summary>
        /// A private function to get all parts and relative axes of connected fittings.
        /// </summary>
        /// <param name="chooser">The chooser to include fittings of.</param>
        /// <returns>A sorted collection of parts and relative axes of the chooser's connected fittings.</returns>
        private static IList<System.Tuple<IElementDescription, ModelAxis>> GetPartsWithAxesOfFittings(IConnectionChooser chooser)
        {
            IList<System.Tuple<IElementDescription, ModelAxis>> ret = new List<System.Tuple<IElementDescription, ModelAxis>>();
            foreach (var fitting in GetRelevantFittings(chooser))
            {
                var description = CatalogConfiguration.DescriptionProvider.GetDescription(fitting, PartsConfig);
                ret.Add(new System.Tuple<IElementDescription, ModelAxis>(description, fitting.PLineIdentifier.PLineAxis));
            }
            return ret;
        }
        
        /// <summary>
        /// A private function to get the blueprints of a package in one flat list.
        /// </summary>
        /// <param name="package">The package to collect blueprints of.</param>
        /// <returns>A collection of blueprints of the given package.</returns>
        private static IList<IBlueprint> GetBlueprintsOfPackage(IPackage package)
        {
            var ret = new List<IBlueprint>();
            foreach (var brick in package.Bricks.OfType<IBuildableSteelBrick>())
                ret.Add((brick as IDataBrick).Data.Blueprint);
            return ret;
        }
        
        /// <summary>
        /// A private function to get the parts of a package in one flat list.
        /// </summary>
        /// <param name="package">The package to collect parts of.</param>
        /// <returns>A collection of part descriptions of the given package.</returns>
        private static IList<IElementDescription> GetPartsOfPackage(IPackage package)
        {
            var ret = new List<IElementDescription>();
            foreach (var brick in package.Bricks.OfType<IBuildableSteelBrick>())
            {
                var description = CatalogConfiguration.DescriptionProvider.GetDescription(
                    (brick as IDataBrick).Data, PartsConfig);
                ret.Add(description);
            }
            return ret;
        }

        /// <summary>
        /// A private function to get the blueprints and relative axes of a package in one flat list.
        /// </summary>
        /// <param name="package">The package to collect blueprints of.</param>
        /// <param name="chooser">The chooser of a package to get the relative directions of.</param>
        /// <returns>A collection of blueprints and relative axes of the given package.</returns>
        private static IList<System.Tuple<IBlueprint, ModelAxis>> GetBlueprintsWithAxesOfPackage(IPackage package,
            IConnectionChooser chooser)
        {
            var ret = new List<System.Tuple<IBlueprint, ModelAxis>>();
            foreach (var brick in package.Bricks.OfType<IBuildableSteelBrick>())
            {
                ret.Add(new System.Tuple<IBlueprint, ModelAxis>((brick as IDataBrick).Data.Blueprint,
                    chooser.Analyser.SteelPreSelectionData.AttachedPoslines[brick.Positioning].PLineAxis));
            }
            return ret;
        }
        
        /// <summary>
        /// A private function to get the parts and relative axes of a package in one flat list.
        /// </summary>
        /// <param name="package">The package to collect parts of.</param>
        /// <param name="chooser">The chooser of a package to get the relative directions of.</param>
        /// <returns>A collection of parts and relative axes of the given package.</returns>
        private static IList<System.Tuple<IElementDescription, ModelAxis>> GetPartsWithAxesOfPackage(IPackage package,
            IConnectionChooser chooser)
        {
            var ret = new List<System.Tuple<IElementDescription, ModelAxis>>();
            foreach (var brick in package.Bricks.OfType<IBuildableSteelBrick>())
            {
                var description = CatalogConfiguration.DescriptionProvider.GetDescription(
                    (brick as IDataBrick).Data, PartsConfig);
                ret.Add(new System.Tuple<IElementDescription, ModelAxis>(description,
                    chooser.Analyser.SteelPreSelectionData.AttachedPoslines[brick.Positioning].PLineAxis));
            }
            return ret;
        }
        
        /// <summary>
        /// A private function to get all fitting descriptions of a connection. The configuration must
        /// be synchronous to the item data manager (and those better not be none).
        /// </summary>
        /// <param name="chooser">The chooser to obtain descriptions from.</param>
        /// <param name="joint">The joint to include.</param>
        /// <param name="attached">The attached section to obtain the geometric context from.</param>
        /// <param name="config">The configuration to obtain descriptions in.</param>
        /// <returns>A collection of all available fitting part descriptions of both the joint and the section.</returns>
        private static IList<IDescription> GetDescriptionsOfFittings(IConnectionChooser chooser, IAddinJointElement joint,
            IAddinSectionElement attached, IDescriptionConfig config = null)
        {
            // config is mandatory
            if (config == null)
                config = new DescriptionConfig
                (
                    DravarixLanguage.English,
                    ItemNumberMode.Original,
                    WeightMode.Installation,
                    ItemDataVariantType.Default,
                    DescriptionType.Normal | DescriptionType.Invalid
                );
            
            // collect detailed descriptions
            var ret = new List<IDescription>();
            if (joint == null || attached == null)
                return ret;
            
            ret.AddRange(CatalogConfiguration.DescriptionProvider.GetDescription(joint, config).DetailedDescriptions);
            foreach (var fitting in GetRelevantFittings(chooser))
                ret.AddRange(CatalogConfiguration.DescriptionProvider.GetDescription(fitting, config).DetailedDescriptions);
            return ret;
        }

        /// <summary>
        /// A private function to get all item numbers of the data bricks within a package.
        /// </summary>
        /// <param name="package">The package to collect part descriptions of.</param>
        /// <param name="config">The configuration to obtain descriptions in.</param>
        /// <returns>A collection of all item numbers within the package.</returns>
        private static IList<string> GetDescriptionsOfPackage(IPackage package, IDescriptionConfig config)
        {
            var ret = new List<string>();
            foreach (var brick in package.Bricks.OfType<IDataBrick>())
                ret.AddRange(CatalogConfiguration.DescriptionProvider.GetDescription(brick.Data, config)
                    .DetailedDescriptions.Select(d => d.ItemNumber));
            return ret.ToList();
        }

        /// <summary>
        /// A private function to check if the candidates contain the target by an equality comparison.
        /// </summary>
        /// <param name="tuples">The candidate list to check.</param>
        /// <param name="target">The target to look for.</param>
        /// <typeparam name="T">The type of the objects.</typeparam>
        /// <returns>The target if it is contained, otherwise null.</returns>
        private static T GetSameOrNullDef<T>(ICollection<T> tuples, T target) where T : class
        {
            return tuples.Contains(target) ? target : null;
        }
        
        /// <summary>
        /// A private function to get a candidate such that its part descriptions are the same.
        /// </summary>
        /// <param name="candidates">The element descriptions of the candidates.</param>
        /// <param name="target">The element description to look for.</param>
        /// <returns>The first candidate or null if none matches.</returns>
        private static IElementDescription GetSamePartsOrNull(ICollection<IElementDescription> candidates,
            IElementDescription target)
        {
            // normalize target
            var normalized = target.DetailedDescriptions.Select(d => d.PartDescriptionOrNull).ToArray();

            // get first candidate that fits
            foreach (var candidate in candidates)
            {
                if (candidate.DetailedDescriptions.Select(d => d.PartDescriptionOrNull).SequenceEqual(normalized))
                    return candidate;
            }
            
            // return none otherwise
            return null;
        }

        /// <summary>
        /// A private function to check if the candidates share the same blueprint with the same axis.
        /// </summary>
        /// <param name="tuples">The package candidates.</param>
        /// <param name="target">The package to find.</param>
        /// <returns>The first candidate or null if none matches.</returns>
        private static System.Tuple<IBlueprint, ModelAxis> GetSameBlueprintWithAxisOrNull(ICollection<System.Tuple<IBlueprint, ModelAxis>> tuples,
            System.Tuple<IBlueprint, ModelAxis> target)
        {
            foreach (var candidate in tuples)
            {
                if (candidate.Item1.Equals(target.Item1))
                {
                    if (candidate.Item2.Equals(target.Item2))
                        return candidate;
                }
            }

            return null;
        }
        
        /// <summary>
        /// A private function to check if the candidates share the same part with the same axis.
        /// </summary>
        /// <param name="candidates">The package candidates.</param>
        /// <param name="target">The package to find.</param>
        /// <returns>The first candidate or null if none matches.</returns>
        private static System.Tuple<IElementDescription, ModelAxis> GetSamePartsWithAxisOrNull(
            ICollection<System.Tuple<IElementDescription, ModelAxis>> candidates, 
            System.Tuple<IElementDescription, ModelAxis> target)
        {
            // normalize target
            var normalized = target.Item1.DetailedDescriptions.Select(d => d.PartDescriptionOrNull).ToArray();
            var normalizedAxis = target.Item2;

            // get first candidate that fits
            foreach (var candidate in candidates)
            {
                if (candidate.Item1.DetailedDescriptions.Select(d => d.PartDescriptionOrNull).SequenceEqual(normalized))
                {
                    if (candidate.Item2.Equals(normalizedAxis))
                        return candidate;
                }
            }

            return null;
        }
        
        /// <summary>
        /// A private function to check if one data collection is a subset of another.
        /// </summary>
        /// <param name="subset">The collection to check being a subset.</param>
        /// <param name="superset">The collection to check as a superset.</param>
        /// <param name="returnIfEqual">Whether a subset result is returned is both sets have equal counts.</param>
        /// <param name="getSameOrNullFunc">A function to compare each collection's target through both collections.</param>
        /// <typeparam name="T">The data type of each collection.</typeparam>
        /// <returns>Whether the first collection is a (strict) subset of the second collection.</returns>
        private static bool IsSubsetOf<T>(ICollection<T> subset, ICollection<T> superset, bool returnIfEqual,
            System.Func<ICollection<T>, T, T> getSameOrNullFunc)
        {
            // find a match for each element in subset
            // we can assume equality and not only intersecting sets
            var allIdsCopy = superset.ToList();
            foreach (var id in subset)
            {
                var sameOrNull = getSameOrNullFunc(allIdsCopy, id);
                if (sameOrNull != null)
                    allIdsCopy.Remove(sameOrNull);
                else
                    return false;
            }
            
            // if there is something left, it is a strict superset
            if (allIdsCopy.Any())
                return true;
            
            // otherwise it is equal in its content
            return returnIfEqual;
        }

        /// <summary>
        /// A private function to get the fittings that are connected with a neutral line at the given section.
        /// </summary>
        /// <param name="chooser">The connection whose fittings to look for.</param>
        /// <returns>A collection of connection fittings whose position projected onto the section's centerline
        /// coincides with the joint's projected position.</returns>
        private static IEnumerable<IAddinFittingElement> GetRelevantFittings(IConnectionChooser chooser)
        {
            var joint = (chooser as ConnectionChooser)?.Joint;
            var sec = (chooser as ConnectionChooser)?.Attached;
            if (joint == null || sec == null)
                yield break;

            var sectionLine = sec.AsUnboundedCenterline();
            var jointPosition = sectionLine.NearestPointTo(joint.Position);
            foreach (var addinElement in sec.GetAllFittings())
            {
                if (System.Math.Abs(sectionLine.NearestPointTo(addinElement.Position).DistanceSquared(jointPosition)) < 1)
                    yield return addinElement;
            }
        }

        /// <summary>
        /// A function to get the most likely cut setting suitable for a girder section. The section must at least
        /// define a neutral line.
        /// </summary>
        /// <param name="section">The section whose cut setting to initialize.</param>
        /// <returns>The most likely cut setting of the section.</returns>
        public static CutSetting InitializeCutmode(IAddinSectionElement section)
        {
            var solidLength = section.GetNeutralStart().Distance(section.GetNeutralEnd());
            var cutLength = section.GetCutLength();
            return CutProvider.GetLikelyCutSetting(solidLength, cutLength);
        }
    }
}
