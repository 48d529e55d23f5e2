using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Base.Catalog.Elements
{
    public interface IAddinAttaElement : IAddinDesignElement
    {
        IAddinElement OwningOrNull { get; set; }

        /// <summary>
        /// Gets or sets the supporting section addin element.
        /// Is null, if the element is not supported. Can be master.
        /// </summary>
        /// <value>The support.</value>
        IAddinSupportElement Support { get; set; }

        /// <summary>
        /// If not null, the current atta is a deputy and has been rerouted
        /// by attaching itself to the master as an detour point.
        /// </summary>
        /// <value>The master atta.</value>
        IAddinAttaElement MasterAtta { get; set; }

        /// <summary>
        /// If not null, the current atta can act as a routing master.
        /// </summary>
        /// <value>The master routing provider.</value>
        IRoutingMaster RoutingMaster { get; }
        
        /// <summary>
        /// If not null, the current atta can act as a routing deputy.
        /// </summary>
        /// <value>The deputy routing provider.</value>
        IRoutingDeputy RoutingDeputy { get; }
   }
}
