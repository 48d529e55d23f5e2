using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Structure.Profiles;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using IProfile = Dravarix.Base.Catalog.Structure.Profiles.IProfile;

namespace Dravarix.Base.Catalog.Structure.Norms;

/// <summary>
/// Container for all norms, profiles and regions.
/// </summary>
public static class NormData
{
    private static readonly bool Loaded;

    /// <summary>
    /// Available Regions is set in <code>Update</code> after after changes in the settings.
    /// </summary>
    public static Region[] AvailableRegions { get; private set; } = null!;
    
    /// <summary>
    /// Available Norms is set in <code>Update</code> after after changes in the settings.
    /// </summary>
    public static Norm[] AvailableNorms { get; private set; } = null!;
    
    /// <summary>
    /// Available Profiles is set in <code>Update</code> after after changes in the settings.
    /// </summary>
    public static IProfile[] AvailableProfiles { get; private set; } = null!;
    
    /// <summary>
    /// Common Region
    /// </summary>
    public static Region CommonRegion { get; set; } = null!;
    
    /// <summary>
    /// Wall profile
    /// </summary>
    public static IProfile Wall { get; set; } = null!;

    static NormData()
    {
        if (Loaded)
            return;
        Loaded = true;
        
        // creates all necessary static values and objects in the right order

        // ReSharper disable once StringLiteralTypo
        Regions.Add("Asme", "ASME");
        // ReSharper disable once StringLiteralTypo
        Regions.Add("Au", "Austrailian Norms");
        // ReSharper disable once StringLiteralTypo
        Regions.Add("Br", "Brazilian Norms");
        // ReSharper disable once StringLiteralTypo
        Regions.Add("Bs", "British Steel");
        // ReSharper disable once StringLiteralTypo
        Regions.Add("Cisc", "CISC");
        // ReSharper disable once StringLiteralTypo
        Regions.Add("En", "European Norms");
        // ReSharper disable once StringLiteralTypo
        Regions.Add("In", "Indian Norms");
        // ReSharper disable once StringLiteralTypo
        Regions.Add("Jp", "Japanese Norms");
        // ReSharper disable once StringLiteralTypo
        Regions.Add("Mx", "Mexican Norms");
        // ReSharper disable once StringLiteralTypo
        Regions.Add("Nz", "New Zealand Norms");
        // ReSharper disable once StringLiteralTypo
        Regions.Add("Ru", "Russian Norms");
        // ReSharper disable once StringLiteralTypo
        Regions.Add("Sk", "South Korean Norms");
        CommonRegion = Regions.Add("Common", "Common Norms");
        
        Wall = CommonRegion.AddWallNorm("Walls")
            .Add("Wall");
        CatalogConfiguration.FixationWallBlueprintOrNull = Wall.GetBlueprint(); 

        #region construct CatalogIds
       
        // load static constructors
        #region static constructors
        Startup.LoadStaticConstructors(
            typeof(BeamNorms),
            typeof(ChannelNorms),
            typeof(AngleNorms),
            typeof(TeeNorms),
            typeof(BoxNorms));
        #endregion
        
        CatalogIds = GetAll().Select(p=>p.CatalogId).ToHashSet();
        #endregion

    }
    
    #region methods
    /// <summary>
    /// Fill the Settings with <code>Option</code>s for the user to select.
    /// </summary>
    public static void UpdateAvailableProfiles()
    {
        AvailableRegions = Regions.All.Where(r => r.OptionNode.IsAllowed).ToArray();
        AvailableNorms = AvailableRegions.SelectMany(r => r.Norms).Where(n => n.OptionNode.IsAllowed).ToArray();
        AvailableProfiles = GetAll().Where(p => p.OptionNode.IsAllowed).ToArray();
    }

    public static bool ContainsProfile(IBlueprint? blueprint)
    {
        return blueprint != null && CatalogIds.Contains(blueprint.CatalogId);
    }

    /// <code>GetProfile(string)</code> covering all norms
    public static IProfile GetProfile(string caption)
    {
        return GetAll().First(p => p.Caption == caption);
    }

    /// <code>GetProfile(Cataloge)</code> covering all norms
    public static IProfile? GetProfile(IBlueprint? blueprint)
    {
        var catalogId = blueprint?.CatalogId;
        return GetAll().FirstOrDefault(p => p.CatalogId == catalogId);
    }

    /// <summary>
    /// Find a matching profile im <code>ProfileData</code> for <code>section</code>  
    /// </summary>
    /// <remarks>
    /// First and in general, only <code>NormProfileType</code>s counts.
    /// <br/> Then, we seek for the closest dimensions.
    /// If two profiles are nearly that close we use the one which fits the thicknesses of the section.
    /// </remarks>
    public static IProfile? GuessProfile(IAddinSectionElement section)
    {
        var profileType = section.NormProfileType;

        var w = section.Width;
        var d = section.Depth; 
        var tf =  section.FlangeThickness;
        var tw =  section.WebThickness;
        
        // only profiles which profileType fits section.NormProfileType
        var profiles = AvailableProfiles.Where(p => p.Norm.ProfileType.IsPartlyIn(profileType));

        // criteria
        var firstCrit = double.MaxValue;
        var secondCrit = double.MaxValue;
        IProfile? bestProfile = null;
        
        foreach (var profile in profiles)
        {
            var dist = Math.Pow(w - profile.Width, 2) + Math.Pow(d - profile.Depth, 2);
            if (dist < firstCrit)
            {
                bestProfile = profile;
                firstCrit = dist;
                secondCrit = GetSecondCrit(profile, tf, tw);
                continue;
            }

            if (!(Math.Abs(dist - firstCrit) < 0.05))
                continue;

            var testCrit = GetSecondCrit(profile, tf, tw);
            if (!(testCrit < secondCrit))
                continue;

            bestProfile = profile;
            firstCrit = dist;
            secondCrit = testCrit;
        }

        return bestProfile;
    }
    #endregion
                                                
    private static double GetSecondCrit(IProfile profile, double flangeThickness, double webThickness)
    {
        switch (profile)
        {
            case AngleProfile angleProfile:
                return Math.Pow(flangeThickness - angleProfile.FlangeThickness, 2) 
                       + Math.Pow(webThickness - angleProfile.WebThickness, 2);
            case BeamProfile beamProfile:
                return Math.Pow(flangeThickness - beamProfile.FlangeThickness, 2) 
                       + Math.Pow(webThickness - beamProfile.WebThickness, 2);
            case ChannelProfile channelProfile:
                return Math.Pow(flangeThickness - channelProfile.FlangeThickness, 2) 
                       + Math.Pow(webThickness - channelProfile.WebThickness, 2);
            case TeeProfile teeProfile:
                return Math.Pow(flangeThickness - teeProfile.FlangeThickness, 2) 
                       + Math.Pow(webThickness - teeProfile.WebThickness, 2);
            default: return 0;
        }
    }

    /// <summary>
    /// Get all Profiles
    /// </summary>
   // all regions, norms and profiles
    private static IEnumerable<IProfile> GetAll()
    {
        foreach (var region in Regions.All)
        {
            foreach (var norm in region.Norms)
            {
                foreach (var profile in norm.Profiles)
                {
                    yield return profile;
                }
            }
        }
    }
    #region properties
    
    private static HashSet<string> CatalogIds { get; }

    #endregion
}
