using System.Collections.Generic;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Settings;
using Dravarix.Base.Catalog.Structure.Profiles;
using IProfile = Dravarix.Base.Catalog.Structure.Profiles.IProfile;

namespace Dravarix.Base.Catalog.Structure.Norms;

public abstract class Norm
{
    /// <summary>
    /// Creates the norm and adds it to its region.
    /// </summary>
    public Norm(NormProfileType profileType, Region region, string dravarixId, string? caption)
    {
        Region = region;
        ProfileType = profileType;
        DravarixId = dravarixId;
        Caption = caption ?? dravarixId;
        Profiles = new List<IProfile>();
        Region.AddNorm(this);
    }

    /// <summary>
    /// Filtering makes sense if at least one the norm's profiles has a flag mathcing at least one of the profiles's flag
    /// </summary>
    public NormProfileType  ProfileType { get; }

    /// <summary>
    /// Is set in the constructor
    /// </summary>
    public Region Region { get; }
    
    /// <summary>
    /// The unique DravarixId
    /// </summary>
    public string DravarixId { get; }
    
    /// <summary>
    /// A (German) name for the user
    /// </summary>
    public string Caption { get; }
    
    /// <summary>
    /// Needed for filtering. <code>null</code> until <code>Option</code> gets initialized.+
    /// </summary>
    public IOptionNode? OptionNode { get; set; }  
    
    /// <summary>
    /// Profiles associated with this norm. <code>ICollection</code> since creation should only happen in this DLL.
    /// </summary>
    public ICollection<IProfile> Profiles { get; }

    public override string ToString()
    {
        return DravarixId;
    }
}
