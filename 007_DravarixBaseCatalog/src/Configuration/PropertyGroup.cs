/*
 * Named group collecting the present properties that register in their constructors, plus a state
 * of its own. Equals is not overridden, so groups compare by reference when StateStorage checks
 * membership.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.Configuration
{
    public class PropertyGroup : IPropertyGroup
    {
        private readonly IList<IPresentProperty> _properties;

        public PropertyGroup(string caption)
        {
            Caption = caption;
            _properties = new List<IPresentProperty>();
            AllPresentIfRequired = new PresentState($"All {this} present if required.", this);
        }

        public string Caption { get; }
        public IPresentState AllPresentIfRequired { get;}
        public IEnumerable<IPresentProperty> Properties => _properties.AsEnumerable();

        public void Register(IPresentProperty property)
        {
            // No duplicate check; registering twice lists a property twice.
            _properties.Add(property);
        }

        public override string ToString()
        {
            return Caption;
        }
    }
}
