using System.Collections.Generic;
using Dravarix.Base.Catalog.Settings;

namespace Dravarix.Base.Catalog.Structure.Norms;

/// <summary>
/// Collection of <code>Norm</code>s.
/// </summary>
public class Region
{
    /// <code>Add(string, string)</code>
    public Region(string dravarixId, string caption){
        DravarixId = dravarixId;
        Caption = caption;
        Norms = new List<Norm>();
    }

    /// <summary>
    /// DravarixId string is used as unique key. If you need to compare two Regions, this attribute must be equal. 
    /// </summary>
    public string DravarixId { get; }

    /// <summary>
    /// Name shown to the user
    /// </summary>
    public string Caption { get; }

    /// <summary>
    /// Needed option for filtering
    /// </summary>
    public IOptionNode? OptionNode { get; set; }

    /// <summary>
    /// Norms of this region.
    /// </summary>
    public IList<Norm> Norms { get; }

    public void AddNorm(Norm norm)
    {
        Norms.Add(norm);
    }

    /// <summary>
    /// Unique key
    /// </summary>
    public override int GetHashCode()
    {
        return DravarixId.GetHashCode();
    }

    /// <summary>
    /// compare <code>DravarixId</code>
    /// </summary>
    public override bool Equals(object? obj)
    {
        return obj is Region r && DravarixId.Equals(r.DravarixId);
    }

    public override string ToString()
    {
        return DravarixId;
    }
}
