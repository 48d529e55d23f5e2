using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Identification {
  /// <summary>
  /// Identifies a row.
  /// This is really just a list of <see cref="IIdentifier"/>s, bundled together.
  /// They are not the only thing that identifies a Catalog row - RowIdentifier also includes sub-RowIdentifiers, such as
  /// those that come from having see-offs.
  /// </summary>
  public class RowIdentifier {
    /// <summary>
    /// Constructs a new <see cref="RowIdentifier"/> from <paramref name="identifiers"/>.
    /// </summary>
    /// <param name="identifiers">Normal <see cref="IIdentifier"/>s, <see cref="RowIdentifier"/>s and nulls.</param>
    public RowIdentifier(params IIdentifier[] identifiers) :this(identifiers.AsEnumerable())  {}

    /// <summary>
    /// Constructs a new <see cref="RowIdentifier"/> from <paramref name="identifiers"/>.
    /// </summary>
    /// <param name="identifiers">Normal <see cref="IIdentifier"/>s, <see cref="RowIdentifier"/>s and nulls.</param>
    public RowIdentifier(IEnumerable<IIdentifier> identifiers) {
      Identifiers = Combine(identifiers).ToArray();
      HashCode = GetHashCodeFor(Identifiers);
      RowFamily = new RowFamily(this);
      Descriptions = new LazyStringArray(GetDescriptions);
    }

    /// <summary>
    /// The list of <see cref="IIdentifier"/>s.
    /// </summary>
    internal IIdentifier[] Identifiers { get; }

    private int HashCode { get; }

    /// <summary>
    /// The <see cref="Catalog.Identification.RowFamily"/> this <see cref="RowIdentifier"/> is associated with.
    /// </summary>
    public RowFamily RowFamily { get; }

    /// <summary>
    /// The description of this <see cref="RowIdentifier"/>.
    /// </summary>
    public LazyStringArray Descriptions { get; }

    /// <summary>
    /// The composite of all the keys contained in this <see cref="RowIdentifier"/>.
    /// </summary>
    public string Keys {
      get {
        if (_keys == null) {
          _keys = String.Join("#", Identifiers.Select(i => i.DravarixId).ToArray());
        }
        return _keys;
      }
    }
    private string _keys;

    private static IEnumerable<IIdentifier> Combine(IEnumerable<IIdentifier> identifiersOrNulls) {
      foreach (IIdentifier identifier in identifiersOrNulls) {
        if (identifier != null) {
          RowIdentifier rowIdentifier = identifier as RowIdentifier;
          if (rowIdentifier != null) {
            foreach (IIdentifier id in Combine(rowIdentifier.Identifiers)) {
              yield return id;
            }
          } else {
            yield return identifier;
          }
        }
      }
    }

    private static int GetHashCodeFor(IEnumerable<IIdentifier> identifiers) {
      int hashCode = 0;
      foreach (IIdentifier identifier in identifiers) {
        hashCode = CombineHashCodes(hashCode, identifier.GetHashCode());
      }
      return hashCode;
    }

    private static int CombineHashCodes(int h1, int h2) {
      return ((h1 << 5) + h1) ^ h2;
    }

    private IEnumerable<string> GetDescriptions() {
      if (Identifiers == null) {
        return Enumerable.Empty<string>();
      }
      IEnumerable<IIdentifierDescription> modelDescs 
        = Identifiers.AsEnumerable().Select(identifier => identifier.Description);
      List<string> result = new List<string>();
      foreach (IGrouping<string, IIdentifierDescription> grp in modelDescs.GroupBy(desc => desc.Description)) {
        List<string> distinctPositionings = grp.AsEnumerable().Select(desc => desc.Positioning).Where(pos => pos !=null).Distinct().ToList();
        string group = grp.Key;
        if (distinctPositionings.Count >0) {
          group += string.Format(" ({0})", string.Join(", ", distinctPositionings.ToArray()));
        }
        result.Add(group);
      }
      return result;
    }

    /// <summary>
    /// Compares with another <see cref="RowIdentifier"/> or a sequence of <see cref="IIdentifier"/>s.
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public override bool Equals(object obj) {
      RowIdentifier rowId = obj as RowIdentifier;
      if (rowId != null) {
        return Equals(rowId.Identifiers);
      }
      IEnumerable<IIdentifier> identifiers = obj as IEnumerable<IIdentifier>;
      if (identifiers != null) {
        return Equals(identifiers);
      }
      return false;
    }

    private bool Equals(IEnumerable<IIdentifier> identifiers) {
      return Identifiers.SequenceEqual(identifiers);
    }

    /// <summary>
    /// Caclulates the hash code of this <see cref="RowIdentifier"/>.
    /// </summary>
    public override int GetHashCode() {
      return HashCode;
    }

    /// <summary>
    /// Returns the description of this <see cref="RowIdentifier"/>,
    /// i.e. calls the method <see cref="RowIdentifier.Descriptions"/>
    /// and assembles the results.
    /// </summary>
    public override string ToString() {
      return Descriptions.GetWith(" + ");
    }

  }

  public class LazyStringArray {
    private string[] _strings;

    private Func<IEnumerable<string>> FillFunction { get; }

    private string[] Strings => _strings ?? (_strings = FillFunction().ToArray());

    private Dictionary<string, string> CachedResults { get; } = new Dictionary<string, string>();

    public LazyStringArray(Func<IEnumerable<string>> fillFunction) {
      FillFunction = fillFunction;
    }

    public string GetWith(string seperator) {
      if (CachedResults.TryGetValue(seperator, out var result)) return result;
      result = string.Join(seperator, Strings);
      CachedResults[seperator] = result;
      return result;
    }
  }
}
