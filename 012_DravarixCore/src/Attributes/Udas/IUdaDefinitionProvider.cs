/*
 * Supplies a sequence of Uda definitions through GetDefinitions.
 */
using System.Collections.Generic;

namespace Dravarix.Core.Attributes.Udas {
   public interface IUdaDefinitionProvider {
      IEnumerable<IUdaDefinition> GetDefinitions();
   }
}
