/*
 * Wraps a catalogue specification's reference properties and remembers each value per instance
 * after its first read, so later reads skip the specification. Instances come only from Create,
 * because the constructor is private. The property names are copied once, at construction. Number
 * reads through the indexer and text reads through GetStringProperty fill two separate caches. The
 * candidate-name lookups pick the first given name that appears in Names, ignoring case, and then
 * read that value through one of those caches.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Caching;

/// <summary>
/// Reference properties of a catalogue specification, cached on first access.
/// Values cannot be changed.
/// </summary>
public class CachedReferenceProperties : IReferenceProperties
{
    public static IReferenceProperties Create(ICatSpec catSpec)
    {
        return new CachedReferenceProperties(catSpec);
    }

    private CachedReferenceProperties(ICatSpec catSpec)
    {
        // An unusable specification is rejected here, so every instance holds a specification that
        // passed IsUsable.
        if (!catSpec.IsUsable())
        {
            throw new ArgumentNullException(nameof(catSpec));
        }

        CatSpec = catSpec;
        ReferenceProperties = new Dictionary<string, double>();
        StringProperties = new Dictionary<string, string>();
        // Names is read only once, so names added to the specification later are not seen by
        // Exists or the candidate lookups.
        Names = CatSpec.ReferenceProperties.Names;
    }

    private ICatSpec CatSpec { get; }
    private IDictionary<string, double> ReferenceProperties { get; }
    private IDictionary<string, string> StringProperties { get; }
    public string[] Names { get; }
    public bool Exists(string name) => Names.Contains(name, StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// This goes through the text cache, not the number cache, and parses with the invariant
    /// culture, so "1.5" reads as 1.5 whatever the user's locale; text that is not a number throws
    /// FormatException.
    /// </summary>
    public double GetDoubleProperty(string name) => double.Parse(GetStringProperty(name), CultureInfo.InvariantCulture);

    public string GetStringProperty(string name)
    {
        if (StringProperties.TryGetValue(name, out var value))
        {
            return value;
        }
        value = CatSpec.ReferenceProperties.GetStringProperty(name);
        StringProperties[name] = value;
        return value;
    }

    public double GetOrDefault(double defaultValue, params string[] names)
    {
        // Candidates are tried in the order given: for ("DIAM", "OD") with only "od" in Names,
        // "OD" is chosen and read through the indexer.
        var name = names.FirstOrDefault(n => Names.Contains(n, StringComparer.OrdinalIgnoreCase));
        return name == null ? defaultValue : this[name];
    }

    public bool TryGet(out double value, params string[] names)
    {
        var name = names.FirstOrDefault(n => Names.Contains(n, StringComparer.OrdinalIgnoreCase));
        // When no candidate matches, the value is NaN and the result is false.
        if (name == null)
        {
            value = double.NaN;
            return false;
        }

        // This first checks the number cache under the matched name, and on a miss the indexer
        // reads the value and caches it.
        if (!ReferenceProperties.TryGetValue(name, out value))
        {
            value = this[name];
        }

        return true;
    }

    public bool TryGet(out string value, params string[] names)
    {
        var name = names.FirstOrDefault(n => Names.Contains(n, StringComparer.OrdinalIgnoreCase));
        if (name == null)
        {
            // When no candidate matches, the value is null rather than an empty string.
            value = null;
            return false;
        }

        value = GetStringProperty(name);
        return true;
    }

    public double this[string name]
    {
        get
        {
            // This reads the specification once per name, stores the result, and returns the
            // stored value on every later call.
            if (ReferenceProperties.TryGetValue(name, out var value))
            {
                return value;
            }
            value = CatSpec.ReferenceProperties[name];
            ReferenceProperties[name] = value;
            return value;
        }
    }
}
