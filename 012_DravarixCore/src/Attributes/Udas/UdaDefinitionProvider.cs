/*
 * Gathers attribute definitions by reflection over the concrete subclass's public instance
 * properties. Each value that is an IUdaDefinition is collected, and each value that is itself a
 * provider contributes its own definitions recursively, so nested providers flatten into one list.
 */
using System.Collections.Generic;
using System.Reflection;

namespace Dravarix.Core.Attributes.Udas
{
    public abstract class UdaDefinitionProvider : IUdaDefinitionProvider
    {
        public IEnumerable<IUdaDefinition> GetDefinitions()
        {
            var definitions = new List<IUdaDefinition>();

            foreach (var property in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                var value = property.GetValue(this, null);

                var udaDefinition = value as IUdaDefinition;

                // The two checks are independent, so a value that is both a definition and a
                // provider adds itself and its nested definitions. A null value matches neither
                // check.
                if (udaDefinition != null)
                {
                    definitions.Add(udaDefinition);
                }

                if (value is IUdaDefinitionProvider udaDefinitionProvider)
                {
                    definitions.AddRange(udaDefinitionProvider.GetDefinitions());
                }
            }

            return definitions;
        }
    }
}
