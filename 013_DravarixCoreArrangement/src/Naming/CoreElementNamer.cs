/*
 * Builds a name for a support or an attachment from its configured prefix and suffix. Placeholders
 * in braces are replaced with the names of related items, and text starting with "(" is evaluated
 * through PmlCommands. A leading "/" is then enforced, and the first candidate that
 * Namer.IsValidUnusedName accepts is returned: the bare name first, then numbered names.
 * NeedsRenaming flags elements whose names still hold the default markers written for missing
 * items, so they get named again.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;

using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Naming;
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Design.Cabling;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Arrangement.Naming
{
/// <summary>
/// DRAVARIX implementation of element specific namer.
/// </summary>
public class CoreElementNamer : IAutoNamer
{
  public CoreElementNamer(CoreElementNamerPresetting preset)
  {
    this.ElementType = preset.ElementType;
    this.Container = new DravarixSettingContainer(this.ElementType.ToString(), Namer.Naming);
    this.Prefix = new StringDravarixSetting("Prefix", this.Container, preset.Prefix);
    this.Suffix = new StringDravarixSetting("Suffix", this.Container, preset.Suffix);
    this.Width = new IntegerDravarixSetting("Width", this.Container, preset.Width);
    this.MinIndex = new IntegerDravarixSetting("MinIndex", this.Container, preset.MinIndex);
    this.MaxIndex = new IntegerDravarixSetting("MaxIndex", this.Container, preset.MaxIndex);
    this.UseLetters = new BooleanDravarixSetting("UseLetters", this.Container, preset.UseLetters);
  }

  internal NamingElementType ElementType { get; }
  internal DravarixSettingContainer Container { get; }
  internal StringDravarixSetting Prefix { get; }
  internal StringDravarixSetting Suffix { get; }
  internal IntegerDravarixSetting Width { get; }
  internal IntegerDravarixSetting MinIndex { get; }
  internal IntegerDravarixSetting MaxIndex { get; }
  internal BooleanDravarixSetting UseLetters { get; }

  /// <summary>
  /// These are the markers NeedsRenaming looks for. They match the type names passed to
  /// GetNameOrDefault, so a name built while an item was missing gets redone.
  /// </summary>
  private static readonly string[] PossibleNoElementTypes =
    {"atta", "branch", "pipe", "hvac", "tray", "routing", "support", "stru", "zone", "site"};

  private static string GetNameOrDefault(IAddinElement element, string elementTypeName)
  {
    if (element == null)
      return "no-" + elementTypeName;

    // Drops the first character of the name, so "/P100" becomes "P100". A null item gives
    // "no-pipe" and an unnamed one gives "unnamed-pipe".
    return !element.IsNamed ? "unnamed-" + elementTypeName : element.Name.Substring(1);
  }

  private static string GetElevation(IAttaLike atta)
  {
    if (atta == null)
      return "no-elevation";

    // Z is rounded to a whole number, with midpoints going to even, and printed without culture
    // formatting.
    return Math.Round(atta.Position.Z).ToString(CultureInfo.InvariantCulture);
  }

  /// <summary>
  /// Counts in letters with no zero digit: 1 gives A, 26 gives Z and 27 gives AA. For 28, 27 % 26
  /// gives B, then 27 / 26 = 1 puts A in front, giving AB. Zero or less gives an empty string.
  /// </summary>
  private static string GetLetter(int position)
  {
    var sb = new StringBuilder();
    while (position > 0)
    {
      sb.Insert(0, (char) ('A' + (position - 1) % 26));
      position = (position - 1) / 26;
    }
    return sb.ToString();
  }

  public void LoadPresetting(CoreElementNamerPresetting preset)
  {
    this.Prefix.Value = preset.Prefix;
    this.Suffix.Value = preset.Suffix;
    this.Width.Value = preset.Width;
    this.MinIndex.Value = preset.MinIndex;
    this.MaxIndex.Value = preset.MaxIndex;
    this.UseLetters.Value = preset.UseLetters;
  }

  public bool IsResponsibleFor(IAddinElement element)
  {
    if (element == null)
      return false;

    switch (this.ElementType)
    {
      // Only an element that is itself the support found for it counts.
      case NamingElementType.Support:
        return CatalogConfiguration.TryGetSupport(element, out var support, true) && element.Equals(support);
      case NamingElementType.MainAtta:
        // Main and sub attachments are told apart by whether the attachment is its own master.
        return element is IAttaLike atta && atta.MasterAtta.Equals(atta);
      case NamingElementType.SubAtta:
        return element is IAttaLike subAtta && !subAtta.MasterAtta.Equals(subAtta);
      default:
        return false;
    }
  }

  public IAddinSupportElement GetSupportOrNull(IAddinElement element)
  {
    return element is IAttaLike atta ? atta.MasterAtta.Support : CatalogConfiguration.GetSupportOrNull(element, false);
  }

  public IAddinAttaElement GetFirstMainAttaOrNull(IAddinElement element)
  {
    if (element is IAttaLike atta)
      return atta.MasterAtta;

    // For other elements, this takes the first master among the support's assigned attachments,
    // then among the attachments connected to its shape sections. The result is null when there is
    // no support.
    var supportOrNull = this.GetSupportOrNull(element);
    return supportOrNull
      ?.AssignedAttas
      .Concat(supportOrNull.Shapes.SelectMany(sh => sh.Sections).SelectMany(s => s.ConnectedAttas))
      .Select(a => a.MasterAtta)
      .FirstOrDefault(a => a != null);
  }

  public string GetNameOrNull(IAddinElement element, out string error)
  {
    error = "";
    if (element is null)
      return null;

    var rawPrefix = this.Prefix.Value;
    var rawSuffix = this.Suffix.Value;
    var width = this.Width.Value;
    var minIndex = this.MinIndex.Value;
    var maxIndex = this.MaxIndex.Value;

    // With nothing configured, no name is made and the error stays empty.
    if (string.IsNullOrEmpty(rawPrefix) && string.IsNullOrEmpty(rawSuffix))
      return null;

    var replaceElementParams = this.GetPlaceholderReplacementMethod(element);

    var prefix = replaceElementParams(rawPrefix);
    var suffix = replaceElementParams(rawSuffix);

    // Text starting with "(" is stored in a variable and expanded as an expression. Any failure
    // turns it into "INVALID".
    if (prefix.StartsWith("("))
    {
      try
      {
        prefix = PmlCommands.RunBatch($"!prefix = |{prefix}|", $"!ret = $!<prefix>", $"return !ret").ToString();
      }
      catch
      {
        prefix = "INVALID";
      }
    }

    if (suffix.StartsWith("("))
    {
      try
      {
        suffix = PmlCommands.RunBatch($"!suffix = |{suffix}|", $"!ret = $!<suffix>", $"return !ret").ToString();
      }
      catch
      {
        suffix = "INVALID";
      }
    }

    if (!prefix.StartsWith("/"))
    {
      prefix = "/" + prefix;
    }

    // Collapses doubled slashes, so "/ZONE//A" becomes "/ZONE/A".
    prefix = prefix.Replace("//", "/");

    var name = prefix + suffix;

    // With a width of 0, the bare name is tried before any numbered one.
    if (width == 0 && Namer.IsValidUnusedName(name))
    {
      return name;
    }

    var index = minIndex;
    while (true)
    {
      // A positive MaxIndex is exclusive, so min 1 and max 5 try 1 to 4. Otherwise at most 10001
      // indices starting from MinIndex are tried.
      if (maxIndex > 0 && index >= maxIndex || index > minIndex + 10000)
      {
        error = "No free name found. Please check your autonaming settings or rename support manually.";
        return null;
      }
      // Digits are zero-padded to the width, so 7 with width 3 gives "007". Letters ignore the
      // width.
      var number = this.UseLetters
        ? CoreElementNamer.GetLetter(index)
        : index.ToString($"D{width}");
      var numberedName = prefix + number + suffix;
      if (Namer.IsValidUnusedName(numberedName))
      {
        return numberedName;
      }
      index++;
    }
  }

  public bool NeedsRenaming(IAddinElement element)
  {
    // Unusable elements are never renamed, and unnamed ones always are.
    if (!element.IsUsable())
      return false;

    if (!element.IsNamed)
      return true;

    var oldName = element.Name;

    // Names holding a default marker were built while a related item was missing.
    if (oldName.Contains("no-elevation"))
      return true;

    return PossibleNoElementTypes.Any(t => oldName.Contains("no-" + t) || oldName.Contains("unnamed-" + t));
  }

  private Func<string, string> GetPlaceholderReplacementMethod(IAddinElement element)
  {
    // Related items are looked up once, and the returned function reuses them for both prefix and
    // suffix.
    var atta = this.GetFirstMainAttaOrNull(element) as IAttaLike;
    var routable = atta?.RoutingDeputy as IElement;
    var pipe = routable?.GetOwnerWithType<IPipe>(true);
    var hvac = routable?.GetOwnerWithType<IHvac>(true);
    var tray = routable?.GetOwnerWithType<ICableWay>(true);
    // Branch and Routing take the pipe, else the HVAC owner, else the tray owner, else the
    // attachment's routing master.
    var branchOwner = (IAddinElement) pipe ?? (IAddinElement) hvac ?? (IAddinElement) tray ?? atta?.RoutingMaster;

    var support = this.GetSupportOrNull(element) as IElement;
    var structure = support.GetOwnerWithType<IStructure>(true);
    var zone = support.GetOwnerWithType<IZone>(true);
    var site = support.GetOwnerWithType<ISite>(true);

    // Placeholders are matched case-sensitively and the result is trimmed. For example, "
    // /{Support}-{Elevation} " with support "/S1" at Z 1250.4 gives "/S1-1250".
    return input => input
      .Replace("{Atta}", GetNameOrDefault(atta, "atta"))
      .Replace("{Branch}", GetNameOrDefault(branchOwner, "branch"))
      .Replace("{Pipe}", GetNameOrDefault(pipe, "pipe"))
      .Replace("{Hvac}", GetNameOrDefault(hvac, "hvac"))
      .Replace("{Tray}", GetNameOrDefault(tray, "tray"))
      .Replace("{Routing}", GetNameOrDefault(branchOwner, "routing"))
      .Replace("{Support}", GetNameOrDefault(support, "support"))
      .Replace("{Structure}", GetNameOrDefault(structure, "stru"))
      .Replace("{Zone}", GetNameOrDefault(zone, "zone"))
      .Replace("{Site}", GetNameOrDefault(site, "site"))
      .Replace("{Elevation}", GetElevation(atta))
      .Trim();
  }
}
}
