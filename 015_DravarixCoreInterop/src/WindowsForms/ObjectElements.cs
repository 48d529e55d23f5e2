using Dravarix.Base.Addin.Elements;
using System;
using Dravarix.Core.Data;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Interop.WindowsForms
{
    /// <summary>
    /// To be used in the dynamic and the configurable tree controls.
    /// </summary>
    public static class ObjectElements
    {
        /// <summary>
        /// Function for casting an object to an IElement that is usable for the current AVEVA module, returns null if not possible.
        /// </summary>
        public static readonly Func<object, IElement> Cast = obj =>
        {
            if (obj is IElement element)
            {
                return element.IsUsableAs<IElement>(out var usable) ? usable : null;
            }
            if (obj is AvevaElementIdentifier identifier)
            {
                return identifier.Element.IsUsableAs<IElement>(out var usable) ? usable : null;
            }
            return null;
        };
    }
}
