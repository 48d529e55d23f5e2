/*
 * Describes one attribute definition. The constructor derives its code, path and user-defined name
 * from the add-in shortcut and the given name. The other metadata is set afterwards and defaults
 * to empty strings, empty read-only lists and a length of 1.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Utils.App;

namespace Dravarix.Core.Attributes.Udas
{
    public class UdaDefinition : IUdaDefinition
    {
        public UdaDefinition(string category, string name)
        {
            var shortcut = DravarixAddin.Shortcut;

            // Only the shortcut's case is changed. With shortcut "Abc" and name "Width", Code is
            // ":abcWidth", Path is "/ABC/LEX/Width" and UserDefinedName is "abcWidth".
            Code = ":" + shortcut.ToLowerInvariant() + name;
            Path = "/" + shortcut.ToUpperInvariant() + "/LEX/" + name;
            UserDefinedName = shortcut.ToLowerInvariant() + name;
        }

        public string Code { get; }

        public string Path { get; }

        public string Description { get; set; } = string.Empty;

        public string UdaType { get; set; } = string.Empty;

        public int UdaLength { get; set; } = 1;

        public int AbbreviationLength { get; set; }

        public bool Hidden { get; set; }

        public bool PseudoAttribute { get; set; }

        public string ReporterText { get; set; } = string.Empty;

        public ReadOnlyCollection<string> ElementTypes { get; set; } = new List<string>().AsReadOnly();

        public ReadOnlyCollection<string> ReferredTypes { get; set; } = new List<string>().AsReadOnly();

        public string UserDefinedName { get; set; } = string.Empty;

        /// <summary>
        /// Checks existence by the derived Path through ElementProvider.
        /// </summary>
        public bool Exists()
        {
            return ElementProvider.Exists(Path);
        }
    }
}
