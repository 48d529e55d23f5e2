/*
 * State that stands for a property and lists the ranked properties whose values are tried in
 * order. Its caption reads like "`A or B` for C".
 */
using System.Linq;

namespace Dravarix.Base.Catalog.Configuration
{
    internal class ProxyState : State, IProxyState
    {
        public ProxyState(IProperty property, IProperty[] rankedRangeProperties) :
            base($"`{string.Join(" or ", rankedRangeProperties.Select(r => r.Caption).ToArray())}` for {property.Caption}", property)
        {
            Properties = rankedRangeProperties;
        }

        public IProperty[] Properties { get; }
    }
}
