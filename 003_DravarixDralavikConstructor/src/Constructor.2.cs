/*
 * A static entry point that hands supports and parts to SupportBuilder to build constructions, or
 * builds a part straight from a catalog item with its default design parameters. It exposes the
 * part categories of SinglePartsProvider, and Types filters them by their Selectable flag. The
 * blacklist methods clear Selectable on types or parts, so blacklisting changes what callers see
 * as selectable afterwards. Errors and notices go out through one static LogEvent.
 */
using Dravarix.Habitus.Geometry.Curves;
using Dravarix.Habitus.Model.Catalogs;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Dralavik.Constructor.SingleParts;
using Dravarix.Dralavik.Constructor.Spines;
using Dravarix.Dralavik.Catalog;
using DRALAVIK.Support.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Media.Media3D;

namespace Dravarix.Dralavik.Constructor
{
  public static class Constructor
  {
    public static Construction GetConstructionFor(ISupport support)
    {
      return SupportBuilder.Build(support);
    }

    /// <summary>
    /// Deferred query, so a type blacklisted later drops out the next time this is enumerated.
    /// </summary>
    public static IEnumerable<IDralavikType> Types => from t in SinglePartsProvider.Categories where t.Selectable select t;
    
    public static IEnumerable<IDralavikType> AllTypes { get { return SinglePartsProvider.Categories; } }

    #region blacklist options

    public static void SetTypeOnBlacklist(string caption)
    {
      // Captions are compared exactly with ==, and if two types share a caption only the first one
      // is blacklisted.
      var type = AllTypes.FirstOrDefault(t => t.Caption == caption);
      // An unknown caption is only logged as an error; nothing is changed and no exception is
      // raised.
      if (type == null)
      {
        Log(Severity.Error, $"Cannot find Type with caption »{caption}«.");
        return;
      }

      type.Selectable = false;
    }

    public static void SetPartOnBlacklist(string regex, bool logParts = false)
    {
      // Searches the parts of every type, including blacklisted ones; IsMatch is unanchored, so a
      // pattern that matches anywhere in a caption disables the part, and an invalid pattern
      // throws.
      foreach (var part in AllTypes.SelectMany(t => t.Parts))
      {
        //find part caption (CA + ED + L/W)
        if (Regex.IsMatch(part.Caption, regex))
        {
          part.Selectable = false;

          if (logParts)
            Log(Severity.Information, $"Blacklisted »{part.Caption}« because of regex »{regex}«");
        }
      }
    }

    #endregion

    #region Debugger Interface

    public static ConstructionPart GetConstructionFor(IDralavikPart part, IEnumerable<IParameter> parameters)
    {
      return SupportBuilder.Build(new IntermediatePart(part, parameters));
    }

    public static ConstructionPart GetConstructionFor(CatalogItem item)
    {
      var result = new ConstructionPart();
      result.Template = item;
      // Defaults are evaluated in the part's own context, so the template must be set first; a
      // default overwrites any value already stored under the same key.
      foreach (var dp in result.CreateContext().EvaluateDefaultDesignParameters())
        result.DesignParameters[dp.Key] = dp.Value;
      return result;
    }

    [Obsolete("Direct printing with partNo is depreciated. Please use GetConstructionFor(IDralavikPart part, IEnumerable<IParameter> parameters). Method will be removed soon.")]
    public static ConstructionPart GetConstructionFor(string partNo, double? eDim = null, double? length = null, double? width = null)
    {
      return SupportBuilder.Build(new IntermediatePart(partNo, eDim, length, width));
    }

    #endregion

    #region logging

    public static event EventHandler<LogEventArgs> LogEvent;

    internal static void Log(Severity severity, string message)
    {
      // With no subscriber the message is dropped; the sender is null because the class is static.
      LogEvent?.Invoke(null, new LogEventArgs(severity, message));
    }

    #endregion
  }
}
