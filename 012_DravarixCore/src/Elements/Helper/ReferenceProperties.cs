/*
 * Reads named properties of a database element, accepting only names made of ASCII letters before
 * placing them in an attribute qualifier. Property names come from PRLS. String values and parsed
 * doubles come from PROP, while the indexer reads doubles from RPRO. The extension methods add
 * default values on top of GetOrDefault, and GetOrNull uses NaN internally to mean not found.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Helper;

internal class ReferenceProperties : IReferenceProperties
{
    public ReferenceProperties(DbElement element)
    {
        Element = element;
    }

    private DbElement Element { get; }

    public string[] Names => Element.GetAsStringArray(DbAttributeInstance.PRLS);

    private static bool IsValidName(string name)
    {
        if (string.IsNullOrEmpty(name)) return false;

        // Null, empty, or names containing digits, spaces or underscores are rejected. For
        // example, "Width" passes and "Width2" fails.
        return Regex.IsMatch(name, "^[a-zA-Z]+$");
    }

    public double GetDoubleProperty(string name)
    {
        if (string.IsNullOrEmpty(name)) throw new ArgumentNullException(nameof(name));
        if (!IsValidName(name)) throw new ArgumentException("Invalid property name: " + name);

        var qualifier = new DbQualifier();
        qualifier.Add(name);
        // The PROP text is parsed with the invariant culture, so a decimal point is expected
        // whatever the current locale.
        return double.Parse(Element.GetString(DbAttributeInstance.PROP, qualifier), CultureInfo.InvariantCulture);
    }

    public string GetStringProperty(string name)
    {
        if (string.IsNullOrEmpty(name)) throw new ArgumentNullException(nameof(name));
        if (!IsValidName(name)) throw new ArgumentException("Invalid property name: " + name);

        var qualifier = new DbQualifier();
        qualifier.Add(name);
        return Element.GetString(DbAttributeInstance.PROP, qualifier);
    }

    public bool Exists(string name)
    {
        if (!IsValidName(name)) return false;

        // An invalid name returns false instead of throwing, and the comparison ignores case.
        return Names.Any(property => name.Equals(property, StringComparison.OrdinalIgnoreCase));
    }

    public double GetOrDefault(double defaultValue, params string[] names)
    {
        // Picks the first given name found in PRLS, ignoring case, but reads it with the caller's
        // spelling. For example, ("W", "Width") with only WIDTH listed reads "Width".
        var name = names.FirstOrDefault(n => Names.Contains(n, StringComparer.OrdinalIgnoreCase));
        return name == null ? defaultValue : this[name];
    }

    public double this[string name]
    {
        get
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentNullException(nameof(name));
            if (!IsValidName(name)) throw new ArgumentException("Invalid property name: " + name);

            var qualifier = new DbQualifier();
            qualifier.Add(name);
            return Element.GetDouble(DbAttributeInstance.RPRO, qualifier);
        }
    }
}

public static class ReferencePropertiesExtensions
{
    public static double Get(this IReferenceProperties referenceProperties, string name)
    {
        return referenceProperties[name];
    }

    public static double GetOrZero(this IReferenceProperties referenceProperties, params string[] names)
    {
        return referenceProperties.GetOrDefault(0, names);
    }

    public static double GetOrNaN(this IReferenceProperties referenceProperties, params string[] names)
    {
        return referenceProperties.GetOrDefault(double.NaN, names);
    }

    public static double? GetOrNull(this IReferenceProperties referenceProperties, params string[] names)
    {
        var value = GetOrNaN(referenceProperties, names);
        // A stored value that is itself NaN also comes back as null.
        return double.IsNaN(value) ? null : value;
    }
}
