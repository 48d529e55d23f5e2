/*
 * Links a master brick to a sub brick by giving each a presence property in one PropertyGroup
 * keyed by the master's id; the master also receives the directions in which it provides the sub.
 */
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.Steelwork
{
    public static class MultisideFactory
    {
        public static void ProvideConnection(IBuildableSteelBrick masterBrick, IBuildableSteelBrick subBrick, params MultisideDirectionProperty[] directionProperties)
        {
            // The same group instance is passed to both properties, so master and sub states
            // belong to one group.
            var commonGroup = new PropertyGroup(masterBrick.Data.DravarixId);
            masterBrick.ProvidedStates.Add(new MultisideMasterProperty(masterBrick.Data.DravarixId, commonGroup));
            masterBrick.ProvidedStates.Add(directionProperties);
            subBrick.ProvidedStates.Add(new MultisideSubProperty(subBrick.Data.DravarixId, commonGroup));
        }
    }

    public sealed class MultisideMasterProperty : PresentProperty
    {
        internal MultisideMasterProperty(string dravarixId, IPropertyGroup group) : base($"Multiside Master Connection to {dravarixId}", group) { }
    }

    public sealed class MultisideSubProperty : PresentProperty
    {
        internal MultisideSubProperty(string dravarixId, IPropertyGroup group) : base($"Multiside Sub Connection to {dravarixId}", group) { }
    }

    public sealed class MultisideDirectionProperty : PresentProperty
    {
        /// <summary>
        /// Direction properties carry no group.
        /// </summary>
        internal MultisideDirectionProperty(string direction) : base($"Provides Multiside Sub to {direction}", null) { }
    }
}
