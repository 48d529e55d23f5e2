/*
 * Keeps a static registry that maps each profile generic type string to an ordered list of
 * candidate profile shapes, and defines those shapes as private subclasses of AvevaProfileType.
 * Each shape passes a display name, its generic type and its p-line names to the base constructor
 * and reports a NormProfileType. In AddProfileConfiguration each shape first runs the base step,
 * then adds hole-condition properties to the owning sides and then adds its p-lines.
 * GetAvevaProfileTypeCandidates reads the lists, while AddBeamLikeProfile, AddChannelLikeProfile
 * and AddCustomProfile let callers create more shapes at run time, with custom shapes moved to the
 * front of their list.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;
using Dravarix.Core.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Arrangement.Catalog.Profile
{
  public static class AvevaProfileTypes
  {
    /// <summary>
    /// Maps a generic type to every profile shape registered for it, in list order. A list is
    /// needed because one generic type can have several shapes here: DANG, BEAM, RSJ and FBAR each
    /// appear twice below. Static initializers run in textual order, so this property is created
    /// before any of the profile instances declared after it. Keep it first if constructing a
    /// profile reaches Register.
    /// </summary>
    private static IDictionary<string, List<IAvevaProfileType>> Registry { get; } = new Dictionary<string, List<IAvevaProfileType>>();

    /// <summary>
    /// Appends the profile to the list for its generic type and creates that list on first use.
    /// Registering the same instance twice adds it twice, because nothing checks for an existing
    /// entry.
    /// </summary>
    internal static void Register(IAvevaProfileType profile)
    {
      if (!Registry.ContainsKey(profile.GenericType))
      {
        Registry[profile.GenericType] = new List<IAvevaProfileType>();
      }
      Registry[profile.GenericType].Add(profile);
    }

    /// <summary>
    /// Returns the candidates for one generic type in registry order. A custom profile sits first
    /// because Prioritize put it there. The result for an unknown generic type is whatever
    /// GetValueOrDefault yields for a missing key.
    /// </summary>
    internal static ICollection<IAvevaProfileType> GetAvevaProfileTypeCandidates(string genericType) =>
      Registry.GetValueOrDefault(genericType);

    /// <summary>
    /// Builds a beam-shaped profile for a caller-supplied generic type and passes it the given
    /// database numbers. Nothing in this class keeps a reference to the new instance, and unlike
    /// AddCustomProfile it is not moved to the front of its list.
    /// </summary>
    public static void AddBeamLikeProfile(string gType, params int[] dbNumbers) =>
      new BeamLikeProfile(gType).OfDbNumber(dbNumbers);

    /// <summary>
    /// Same as AddBeamLikeProfile but with the channel shape, so the new type gets the channel
    /// p-lines and hole conditions.
    /// </summary>
    public static void AddChannelLikeProfile(string gType, params int[] dbNumbers) =>
      new ChannelLikeProfile(gType).OfDbNumber(dbNumbers);

    /// <summary>
    /// Creates a profile whose name, p-line names, NormProfileType and extra configuration all come
    /// from the caller. It is then moved to index 0 so it precedes the built-in candidates for the
    /// same generic type.
    /// </summary>
    public static void AddCustomProfile(string profileName, string gType, string[] pLineNames, NormProfileType normProfileType, Action<INormProfile> addConfiguration, params int[] dbNumbers)
    {
      var profile = new CustomProfile(profileName, gType, pLineNames, normProfileType, addConfiguration);
      profile.OfDbNumber(dbNumbers);
      // Prioritize must run after OfDbNumber and after the profile is registered. It indexes the
      // registry directly, so it throws KeyNotFoundException if no list exists yet for this
      // generic type.
      Prioritize(profile);
    }

    /// <summary>
    /// Moves the profile to the front of its generic type's list without duplicating it. Remove
    /// takes out the first matching entry, if there is one, and Insert then places the profile at
    /// index 0. For a list [BEAM-like, BEAM-reduced, custom], the result is [custom, BEAM-like,
    /// BEAM-reduced].
    /// </summary>
    private static void Prioritize(IAvevaProfileType profile)
    {
      var registry = Registry[profile.GenericType];
      registry.Remove(profile);
      registry.Insert(0, profile);
    }

    /// <summary>
    /// The built-in shapes follow, one instance per generic type, grouped by shape class. The same
    /// generic type string may appear under two shape classes, for example DANG as AngLikeProfile
    /// and as LProfile.
    /// </summary>
    private static IAvevaProfileType Ang { get; } = new AngLikeProfile("ANG");
    private static IAvevaProfileType Dang { get; } = new AngLikeProfile("DANG");
    private static IAvevaProfileType Jang { get; } = new AngLikeProfile("JANG");

    private static IAvevaProfileType Angl { get; } = new LProfile("ANGL");
    private static IAvevaProfileType DangNew { get; } = new LProfile("DANG");

    private static IAvevaProfileType Beam { get; } = new BeamLikeProfile("BEAM");
    private static IAvevaProfileType Dbea { get; } = new BeamLikeProfile("DBEA");
    private static IAvevaProfileType Dini { get; } = new BeamLikeProfile("DINI");
    private static IAvevaProfileType Jisi { get; } = new BeamLikeProfile("JISI");
    private static IAvevaProfileType Sbm { get; } = new BeamLikeProfile("SBM");
    private static IAvevaProfileType Rsj { get; } = new BeamLikeProfile("RSJ");

    /// <summary>
    /// BEAM and RSJ also get this second shape, which has four p-lines instead of six.
    /// </summary>
    private static IAvevaProfileType BeamReduced { get; } = new ReducedBeamLikeProfile("BEAM");
    private static IAvevaProfileType RsjReduced { get; } = new ReducedBeamLikeProfile("RSJ");

    private static IAvevaProfileType Pfi { get; } = new IProfile("PFI");
    private static IAvevaProfileType Dpfi { get; } = new IProfile("DPFI");
    private static IAvevaProfileType Dplg { get; } = new IProfile("DPLG");
    private static IAvevaProfileType Dtwi { get; } = new IProfile("DTWI");
    private static IAvevaProfileType Pltg { get; } = new IProfile("PLTG");
    private static IAvevaProfileType Tfi { get; } = new IProfile("TFI");

    private static IAvevaProfileType Box { get; } = new BoxLikeProfile("BOX");
    private static IAvevaProfileType Dbox { get; } = new BoxLikeProfile("DBOX");
    private static IAvevaProfileType Fbar { get; } = new BoxLikeProfile("FBAR");
    private static IAvevaProfileType Sbar { get; } = new BoxLikeProfile("SBAR");
    private static IAvevaProfileType Rect { get; } = new BoxLikeProfile("RECT");

    /// <summary>
    /// FBAR appears here and as a BoxLikeProfile above. The two differ in p-line names and in
    /// whether the cross and regular flat properties are added to all sides.
    /// </summary>
    private static IAvevaProfileType Rtub { get; } = new BarLikeProfile("RTUB");
    private static IAvevaProfileType Drtu { get; } = new BarLikeProfile("DRTU");
    private static IAvevaProfileType Dbxg { get; } = new BarLikeProfile("DBXG");
    private static IAvevaProfileType Dfba { get; } = new BarLikeProfile("DFBA");
    private static IAvevaProfileType FbarNew { get; } = new BarLikeProfile("FBAR");
    private static IAvevaProfileType Boxg { get; } = new BarLikeProfile("BOXG");

    private static IAvevaProfileType Bsc { get; } = new ChannelLikeProfile("BSC");
    private static IAvevaProfileType Dbsc { get; } = new ChannelLikeProfile("DBSC");
    private static IAvevaProfileType Dinu { get; } = new ChannelLikeProfile("DINU");
    private static IAvevaProfileType Jisu { get; } = new ChannelLikeProfile("JISU");

    private static IAvevaProfileType Pfc { get; } = new CProfile("PFC");
    private static IAvevaProfileType Dpfc { get; } = new CProfile("DPFC");
    private static IAvevaProfileType Tfc { get; } = new CProfile("TFC");
    private static IAvevaProfileType Cee { get; } = new CProfile("CEE");
    private static IAvevaProfileType Dcee { get; } = new CProfile("DCEE");

    private static IAvevaProfileType Tee { get; } = new TeeLikeProfile("TEE");
    private static IAvevaProfileType Dtee { get; } = new TeeLikeProfile("DTEE");
    private static IAvevaProfileType Dint { get; } = new TeeLikeProfile("DINT");
    private static IAvevaProfileType Stee { get; } = new TeeLikeProfile("STEE");
    private static IAvevaProfileType Te { get; } = new TeeLikeProfile("TE");
    private static IAvevaProfileType Tg { get; } = new TeeLikeProfile("TG");

    private static IAvevaProfileType Pft { get; } = new TProfile("PFT");
    private static IAvevaProfileType Dpft { get; } = new TProfile("DPFT");
    private static IAvevaProfileType Tft { get; } = new TProfile("TFT");
    private static IAvevaProfileType Tfwt { get; } = new TProfile("TFWT");
    private static IAvevaProfileType Twt { get; } = new TProfile("TWT");

    /// <summary>
    /// Fallback with generic type INVALID and no p-lines. Its configuration step adds nothing.
    /// </summary>
    internal static IAvevaProfileType Unsupported { get; } = new UnsupportedProfile();

    /// <summary>
    /// Angle shape whose configuration is one-sided. The top and left sides get the full set of
    /// flange and web conditions, while bottom and right only get regular flat and boltable.
    /// </summary>
    private class AngLikeProfile : AvevaProfileType
    {
      public AngLikeProfile(string genericType) :
        base("Ang", genericType, new[] { "NAT", "NAB", "NAL", "NAR" })
      {
      }

      public override NormProfileType NormProfileType => NormProfileType.LAngle;

      /// <summary>
      /// The flange conditions use flangeThickness and width, and the web conditions use
      /// webThickness with depth and width in swapped order. For width 100 and depth 60, the TOS
      /// counterplate gets (100, 60) and the NAL counterplate gets (60, 100).
      /// </summary>
      protected override void AddProfileConfiguration(NormProfile profile, double width, double depth, double flangeThickness, double webThickness)
      {
        base.AddProfileConfiguration(profile, width, depth, flangeThickness, webThickness);

        // Hole Conditions
        profile.Config.AddToOwningTos(OwningPropertyFactory.AddClamping(width, flangeThickness).ToArray());
        profile.Config.AddToOwningTos(OwningPropertyFactory.AddFlangeCounterplate(width, depth).ToArray());
        profile.Config.AddToOwningTos(OwningPropertyFactory.AddCrossAndRegularFlatAndBoltable(flangeThickness).ToArray());

        profile.Config.AddToOwningNal(OwningPropertyFactory.AddWebCounterplate(depth, width).ToArray());
        profile.Config.AddToOwningNal(OwningPropertyFactory.AddCrossAndRegularFlatAndBoltable(webThickness).ToArray());

        // Hole Conditions
        profile.Config.AddToOwningBos(OwningPropertyFactory.AddRegularFlatAndBoltable(flangeThickness).ToArray());
        // BOS and NAR get only regular flat and boltable, without the cross variant that TOS and
        // NAL receive.
        profile.Config.AddToOwningNar(OwningPropertyFactory.AddRegularFlatAndBoltable(webThickness).ToArray());

        profile.PLines.AddPLines(AvevaPLine.NAT, AvevaPLine.NAB, AvevaPLine.NAL, AvevaPLine.NAR);
      }
    }

    /// <summary>
    /// Angle shape like AngLikeProfile but with the flange conditions on BOS instead of TOS and
    /// with TNA/BNA/LNA/RNA p-lines. TOS and NAR get no hole conditions in this shape.
    /// </summary>
    private class LProfile : AvevaProfileType
    {
      public LProfile(string genericType) :
        base("L-Profile", genericType, new[] { "TNA", "BNA", "LNA", "RNA" })
      {
      }

      public override NormProfileType NormProfileType => NormProfileType.LAngle;

      protected override void AddProfileConfiguration(NormProfile profile, double width, double depth, double flangeThickness, double webThickness)
      {
        base.AddProfileConfiguration(profile, width, depth, flangeThickness, webThickness);

        // Hole Conditions
        profile.Config.AddToOwningBos(OwningPropertyFactory.AddClamping(width, flangeThickness).ToArray());
        profile.Config.AddToOwningBos(OwningPropertyFactory.AddFlangeCounterplate(width, depth).ToArray());
        profile.Config.AddToOwningBos(OwningPropertyFactory.AddCrossAndRegularFlatAndBoltable(flangeThickness).ToArray());

        profile.Config.AddToOwningNal(OwningPropertyFactory.AddWebCounterplate(depth, width).ToArray());
        profile.Config.AddToOwningNal(OwningPropertyFactory.AddCrossAndRegularFlatAndBoltable(webThickness).ToArray());


        profile.PLines.AddPLines(AvevaPLine.TNA, AvevaPLine.BNA, AvevaPLine.LNA, AvevaPLine.RNA);
      }
    }

    /// <summary>
    /// Symmetric beam shape: both flanges receive the same conditions through AddToOwningTosBos,
    /// and both web faces receive the same conditions through AddToOwningNarNal.
    /// </summary>
    private class BeamLikeProfile : AvevaProfileType
    {
      public BeamLikeProfile(string genericType) :
        base("Beam", genericType, new[] { "TOS", "BOS", "NAL", "NAR", "NALO", "NARO" })
      {
      }

      public override NormProfileType NormProfileType => NormProfileType.UBeam;

      protected override void AddProfileConfiguration(NormProfile profile, double width, double depth, double flangeThickness, double webThickness)
      {
        base.AddProfileConfiguration(profile, width, depth, flangeThickness, webThickness);

        // Hole Conditions
        profile.Config.AddToOwningTosBos(OwningPropertyFactory.AddClamping(width, flangeThickness).ToArray());
        profile.Config.AddToOwningTosBos(OwningPropertyFactory.AddFlangeCounterplate(width, depth).ToArray());
        profile.Config.AddToOwningTosBos(OwningPropertyFactory.AddCrossAndRegularFlatAndBoltable(flangeThickness).ToArray());

        profile.Config.AddToOwningNarNal(OwningPropertyFactory.AddWebCounterplate(depth, width).ToArray());
        // The web faces get regular flat and boltable only, with no cross variant, unlike the
        // flanges.
        profile.Config.AddToOwningNarNal(OwningPropertyFactory.AddRegularFlatAndBoltable(webThickness).ToArray());

        // The default p-lines come first, and the two extra p-lines are then added one by one with
        // explicit side and flag arguments. This matches the six names passed to the base
        // constructor.
        profile.PLines.AddDefaultPLines();
        profile.PLines.AddPLine(AvevaPLine.NALO, ProfileSide.Nal, false, true);
        profile.PLines.AddPLine(AvevaPLine.NARO, ProfileSide.Nar, false, true);
      }
    }

    /// <summary>
    /// Same hole conditions as BeamLikeProfile but only the default p-lines, matching its four-name
    /// list.
    /// </summary>
    private class ReducedBeamLikeProfile : AvevaProfileType
    {
      public ReducedBeamLikeProfile(string genericType) :
        base("BeamReduced", genericType, new[] { "TOS", "BOS", "NAL", "NAR" })
      {
      }

      public override NormProfileType NormProfileType => NormProfileType.UBeam;

      protected override void AddProfileConfiguration(NormProfile profile, double width, double depth, double flangeThickness, double webThickness)
      {
        base.AddProfileConfiguration(profile, width, depth, flangeThickness, webThickness);

        // Hole Conditions
        profile.Config.AddToOwningTosBos(OwningPropertyFactory.AddClamping(width, flangeThickness).ToArray());
        profile.Config.AddToOwningTosBos(OwningPropertyFactory.AddFlangeCounterplate(width, depth).ToArray());
        profile.Config.AddToOwningTosBos(OwningPropertyFactory.AddCrossAndRegularFlatAndBoltable(flangeThickness).ToArray());

        profile.Config.AddToOwningNarNal(OwningPropertyFactory.AddWebCounterplate(depth, width).ToArray());
        profile.Config.AddToOwningNarNal(OwningPropertyFactory.AddRegularFlatAndBoltable(webThickness).ToArray());

        profile.PLines.AddDefaultPLines();
      }
    }

    /// <summary>
    /// Uses the beam hole conditions with centre-based p-line names. LMID and RMID are added
    /// separately on the NAL and NAR sides with the same flag values the beam shape uses for NALO
    /// and NARO.
    /// </summary>
    private class IProfile : AvevaProfileType
    {
      public IProfile(string genericType) :
        base("I-Profile", genericType, new[] { "CTOP", "CBOT", "NAL", "NAR", "LMID", "RMID" })
      {
      }

      public override NormProfileType NormProfileType => NormProfileType.UBeam;

      protected override void AddProfileConfiguration(NormProfile profile, double width, double depth, double flangeThickness, double webThickness)
      {
        base.AddProfileConfiguration(profile, width, depth, flangeThickness, webThickness);

        // Hole Conditions
        profile.Config.AddToOwningTosBos(OwningPropertyFactory.AddClamping(width, flangeThickness).ToArray());
        profile.Config.AddToOwningTosBos(OwningPropertyFactory.AddFlangeCounterplate(width, depth).ToArray());
        profile.Config.AddToOwningTosBos(OwningPropertyFactory.AddCrossAndRegularFlatAndBoltable(flangeThickness).ToArray());

        profile.Config.AddToOwningNarNal(OwningPropertyFactory.AddWebCounterplate(depth, width).ToArray());
        profile.Config.AddToOwningNarNal(OwningPropertyFactory.AddRegularFlatAndBoltable(webThickness).ToArray());

        profile.PLines.AddPLines(AvevaPLine.CTOP, AvevaPLine.CBOT, AvevaPLine.NAL, AvevaPLine.NAR);
        profile.PLines.AddPLine(AvevaPLine.LMID, ProfileSide.Nal, false, true);
        profile.PLines.AddPLine(AvevaPLine.RMID, ProfileSide.Nar, false, true);
      }
    }

    /// <summary>
    /// Box shape: flange counterplates on all four sides, plus a concrete marker and cross and
    /// regular flat properties on every owning side. No clamping and no boltable conditions are
    /// added.
    /// </summary>
    private class BoxLikeProfile : AvevaProfileType
    {
      public BoxLikeProfile(string genericType) :
        base("Box", genericType, new[] { "TOS", "BOS", "LEFT", "RIGH" })
      {
      }

      public override NormProfileType NormProfileType => NormProfileType.Box;

      protected override void AddProfileConfiguration(NormProfile profile, double width, double depth, double flangeThickness, double webThickness)
      {
        // Top and bottom counterplates use (width, depth), and the narrow sides reverse the order
        // to (depth, width). For width 200 and depth 100, that means (200, 100) on TOS/BOS and
        // (100, 200) on NAL/NAR. OwningIsConcrete.Present and AddCrossAndRegularFlat then go to
        // all owning sides.
        base.AddProfileConfiguration(profile, width, depth, flangeThickness, webThickness);

        // Hole Conditions
        // Bos is clamped by tos
        profile.Config.AddToOwningTosBos(OwningPropertyFactory.AddFlangeCounterplate(width, depth).ToArray());

        // Narrow is clamped by wide
        profile.Config.AddToOwningNarNal(OwningPropertyFactory.AddFlangeCounterplate(depth, width).ToArray());

        // Is Concrete
        profile.Config.AddToAllOwning(SteelConnectionProperties.OwningIsConcrete.Present);

        // All
        profile.Config.AddToAllOwning(OwningPropertyFactory.AddCrossAndRegularFlat().ToArray());

        profile.PLines.AddPLines(AvevaPLine.TOS, AvevaPLine.BOS, AvevaPLine.LEFT, AvevaPLine.RIGH);
      }
    }

    /// <summary>
    /// Same hole conditions as BoxLikeProfile except that AddCrossAndRegularFlat is not added to
    /// all sides. It uses the CTOP/CBOT/LMID/RMID p-lines.
    /// </summary>
    private class BarLikeProfile : AvevaProfileType
    {
      public BarLikeProfile(string genericType) :
        base("Bar", genericType, new[] { "CTOP", "CBOT", "LMID", "RMID" })
      {
      }

      public override NormProfileType NormProfileType => NormProfileType.Box;

      protected override void AddProfileConfiguration(NormProfile profile, double width, double depth, double flangeThickness, double webThickness)
      {
        // The counterplate dimension order is swapped between top/bottom and the narrow sides
        // exactly as in BoxLikeProfile, and the concrete marker still goes to every owning side.
        base.AddProfileConfiguration(profile, width, depth, flangeThickness, webThickness);

        // Hole Conditions
        // Bos is clamped by tos
        profile.Config.AddToOwningTosBos(OwningPropertyFactory.AddFlangeCounterplate(width, depth).ToArray());

        // Narrow is clamped by wide
        profile.Config.AddToOwningNarNal(OwningPropertyFactory.AddFlangeCounterplate(depth, width).ToArray());

        // Is Concrete
        profile.Config.AddToAllOwning(SteelConnectionProperties.OwningIsConcrete.Present);

        profile.PLines.AddPLines(AvevaPLine.CTOP, AvevaPLine.CBOT, AvevaPLine.LMID, AvevaPLine.RMID);
      }
    }

    /// <summary>
    /// Channel shape: the flanges are symmetric, but the two web faces differ, matching a section
    /// that is open on one side.
    /// </summary>
    private class ChannelLikeProfile : AvevaProfileType
    {
      public ChannelLikeProfile(string genericType) :
        base("Channel", genericType, new[] { "TOC", "BOC", "FOC", "IOC", "ROC" })
      {
      }

      public override NormProfileType NormProfileType => NormProfileType.CChannel;

      protected override void AddProfileConfiguration(NormProfile profile, double width, double depth, double flangeThickness, double webThickness)
      {
        base.AddProfileConfiguration(profile, width, depth, flangeThickness, webThickness);

        // Hole Conditions
        profile.Config.AddToOwningTosBos(OwningPropertyFactory.AddClamping(width, flangeThickness).ToArray());
        profile.Config.AddToOwningTosBos(OwningPropertyFactory.AddFlangeCounterplate(width, depth).ToArray());
        profile.Config.AddToOwningTosBos(OwningPropertyFactory.AddCrossAndRegularFlatAndBoltable(flangeThickness).ToArray());

        // Both web faces get the web counterplate. Only NAL gets the cross variant, while NAR gets
        // just regular flat and boltable.
        profile.Config.AddToOwningNarNal(OwningPropertyFactory.AddWebCounterplate(depth, width).ToArray());
        profile.Config.AddToOwningNal(OwningPropertyFactory.AddCrossAndRegularFlatAndBoltable(webThickness).ToArray());
        profile.Config.AddToOwningNar(OwningPropertyFactory.AddRegularFlatAndBoltable(webThickness).ToArray());

        profile.PLines.AddPLines(AvevaPLine.TOC, AvevaPLine.BOC, AvevaPLine.FOC, AvevaPLine.IOC);
        // Four of the five p-line names go through AddPLines. ROC is added on its own on the NAR
        // side, with flag values reversed from those the beam shapes use for their extra lines.
        profile.PLines.AddPLine(AvevaPLine.ROC, ProfileSide.Nar, true, false);
      }
    }

    /// <summary>
    /// Channel hole conditions with centre-based p-lines. IMID is added separately on the NAR side
    /// with the same flags as ROC in ChannelLikeProfile.
    /// </summary>
    private class CProfile : AvevaProfileType
    {
      public CProfile(string genericType) :
        base("C-Profile", genericType, new[] { "CTOP", "CBOT", "LMID", "RMID", "IMID" })
      {
      }

      public override NormProfileType NormProfileType => NormProfileType.CChannel;

      protected override void AddProfileConfiguration(NormProfile profile, double width, double depth, double flangeThickness, double webThickness)
      {
        base.AddProfileConfiguration(profile, width, depth, flangeThickness, webThickness);

        // Hole Conditions
        profile.Config.AddToOwningTosBos(OwningPropertyFactory.AddClamping(width, flangeThickness).ToArray());
        profile.Config.AddToOwningTosBos(OwningPropertyFactory.AddFlangeCounterplate(width, depth).ToArray());
        profile.Config.AddToOwningTosBos(OwningPropertyFactory.AddCrossAndRegularFlatAndBoltable(flangeThickness).ToArray());

        profile.Config.AddToOwningNarNal(OwningPropertyFactory.AddWebCounterplate(depth, width).ToArray());
        profile.Config.AddToOwningNal(OwningPropertyFactory.AddCrossAndRegularFlatAndBoltable(webThickness).ToArray());
        profile.Config.AddToOwningNar(OwningPropertyFactory.AddRegularFlatAndBoltable(webThickness).ToArray());

        profile.PLines.AddPLines(AvevaPLine.CTOP, AvevaPLine.CBOT, AvevaPLine.LMID, AvevaPLine.RMID);
        profile.PLines.AddPLine(AvevaPLine.IMID, ProfileSide.Nar, true, false);
      }
    }

    private class TeeLikeProfile : AvevaProfileType
    {
      public TeeLikeProfile(string genericType) :
        base("Tee", genericType, new[] { "TOS", "BOS", "NAL", "NAR" })
      {
      }

      /// <summary>
      /// Tee shape: only the top flange gets clamping and cross conditions. BOS gets no hole
      /// conditions and no counterplate is added anywhere.
      /// </summary>
      public override NormProfileType NormProfileType => NormProfileType.TBeam;

      protected override void AddProfileConfiguration(NormProfile profile, double width, double depth, double flangeThickness, double webThickness)
      {
        base.AddProfileConfiguration(profile, width, depth, flangeThickness, webThickness);

        // Hole Conditions
        profile.Config.AddToOwningTos(OwningPropertyFactory.AddClamping(width, flangeThickness).ToArray());
        profile.Config.AddToOwningTos(OwningPropertyFactory.AddCrossAndRegularFlatAndBoltable(flangeThickness).ToArray());

        // Both stem faces get regular flat and boltable based on webThickness.
        profile.Config.AddToOwningNarNal(OwningPropertyFactory.AddRegularFlatAndBoltable(webThickness).ToArray());

        profile.PLines.AddPLines(AvevaPLine.TOS, AvevaPLine.BOS, AvevaPLine.NAL, AvevaPLine.NAR);
      }
    }

    /// <summary>
    /// Same hole conditions as TeeLikeProfile, with CTOP/CBOT/LNA/RNA p-lines.
    /// </summary>
    private class TProfile : AvevaProfileType
    {
      public TProfile(string genericType) :
        base("T-Profile", genericType, new[] { "CTOP", "CBOT", "LNA", "RNA" })
      {
      }

      public override NormProfileType NormProfileType => NormProfileType.TBeam;

      protected override void AddProfileConfiguration(NormProfile profile, double width, double depth, double flangeThickness, double webThickness)
      {
        base.AddProfileConfiguration(profile, width, depth, flangeThickness, webThickness);

        // Hole Conditions
        profile.Config.AddToOwningTos(OwningPropertyFactory.AddClamping(width, flangeThickness).ToArray());
        profile.Config.AddToOwningTos(OwningPropertyFactory.AddCrossAndRegularFlatAndBoltable(flangeThickness).ToArray());

        profile.Config.AddToOwningNarNal(OwningPropertyFactory.AddRegularFlatAndBoltable(webThickness).ToArray());

        profile.PLines.AddPLines(AvevaPLine.CTOP, AvevaPLine.CBOT, AvevaPLine.LNA, AvevaPLine.RNA);
      }
    }

    private class UnsupportedProfile : AvevaProfileType
    {
      public UnsupportedProfile() : base("Unsupported", "INVALID", Array.Empty<string>())
      {
      }

      public override NormProfileType NormProfileType => NormProfileType.Unsupported;

      /// <summary>
      /// This override does not call the base method, so an unsupported profile receives no
      /// configuration and no p-lines from this step.
      /// </summary>
      protected override void AddProfileConfiguration(NormProfile profile, double width, double depth, double flangeThickness, double webThickness)
      {
      }
    }

    /// <summary>
    /// Profile defined entirely by its creator. The NormProfileType and the extra configuration
    /// step are stored at construction and used later.
    /// </summary>
    private class CustomProfile : AvevaProfileType
    {
      private readonly NormProfileType _normProfileType;
      /// <summary>
      /// Receives the NormProfile as INormProfile and may add any properties or p-lines the caller
      /// needs.
      /// </summary>
      private readonly Action<INormProfile> _addConfiguration;

      public CustomProfile(string profileName, string genericType, string[] pLineNames, NormProfileType normProfileType, Action<INormProfile> addConfiguration)
        : base(profileName, genericType, pLineNames)
      {
        _normProfileType = normProfileType;
        _addConfiguration = addConfiguration;
      }

      public override NormProfileType NormProfileType => _normProfileType;

      protected override void AddProfileConfiguration(NormProfile profile, double width, double depth, double flangeThickness, double webThickness)
      {
        // The base configuration runs first, so the callback sees and can extend what the base
        // step already added. A null callback makes Invoke throw NullReferenceException at this
        // point, not at construction.
        base.AddProfileConfiguration(profile, width, depth, flangeThickness, webThickness);

        _addConfiguration.Invoke(profile);
      }
    }
  }
}
