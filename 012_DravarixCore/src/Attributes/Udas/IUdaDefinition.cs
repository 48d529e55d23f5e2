/*
 * Describes a Uda definition by code, path, description, type and length, the ElementTypes and
 * ReferredTypes lists, the Hidden and PseudoAttribute flags, and an Exists check. Only
 * AbbreviationLength can be set.
 */
using System.Collections.ObjectModel;

namespace Dravarix.Core.Attributes.Udas {
   public interface IUdaDefinition {
      string Code { get; }

      string Path { get; }

      string Description { get; }

      int AbbreviationLength { get; set; }

      string UdaType { get; }

      int UdaLength { get; }

      string ReporterText { get; }

      ReadOnlyCollection<string> ElementTypes { get; }

      ReadOnlyCollection<string> ReferredTypes { get; }

      string UserDefinedName { get; }

      bool Hidden { get; }

      bool PseudoAttribute { get; }

      bool Exists();
   }
}
