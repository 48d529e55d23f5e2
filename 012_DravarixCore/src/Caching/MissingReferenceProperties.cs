/*
 * Stands in when there are no reference properties: it has no names, nothing exists, and each read
 * returns 0, an empty string or the given default. Both TryGet overloads return false; unlike the
 * cached version, they yield 0 or "" rather than NaN or null.
 */
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Caching;

/// <summary>
/// Representiert einfach fehlende Prozesswerte
/// </summary>
public class MissingReferenceProperties : IReferenceProperties
{
    public string[] Names { get; } = new string[0];
    public bool Exists(string name) => false;
    public double GetDoubleProperty(string name) => 0;
    public string GetStringProperty(string name) => "";
    public double GetOrDefault(double defaultValue, params string[] names) => defaultValue;
    public bool TryGet(out double value, params string[] names) { value = 0; return false; }
    public bool TryGet(out string value, params string[] names) { value = ""; return false; }
    public double this[string name] => 0;
}
