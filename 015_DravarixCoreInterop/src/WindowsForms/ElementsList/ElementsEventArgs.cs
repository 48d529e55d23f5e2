/*
 * Event data holding add-in elements; both constructors copy the input, so later source changes
 * are not seen.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Interop.WindowsForms.ElementsList {
    public class ElementsEventArgs : System.EventArgs {

        public ElementsEventArgs(IEnumerable<IAddinElement> elements) {
            Elements = elements.ToArray();      
        }
        public ElementsEventArgs(params IAddinElement[] elements) {
            Elements = elements.ToArray();      
        }


        /// <summary>
        /// An array underneath, so Add or Remove throw NotSupportedException.
        /// </summary>
        public ICollection<IAddinElement> Elements { get; } 

    }
}
