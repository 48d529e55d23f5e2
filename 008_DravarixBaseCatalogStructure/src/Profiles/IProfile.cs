using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Settings;
using Dravarix.Base.Catalog.Structure.Norms;

namespace Dravarix.Base.Catalog.Structure.Profiles
{
    /// <summary>
    /// A profile of a norm, shown as an option of the norm profile settings.
    /// </summary>
    public interface IProfile
    {
        Norm Norm { get; }
        string Caption { get; }
        string CatalogId { get; }
        IOptionNode OptionNode { get; set; }
        double Width { get; }
        double Depth { get; }
        IBlueprint GetBlueprint();
    }
}
