/*
 * Wraps an element's reference number and name as an identifier that can still be built when the
 * element is not usable. It also lets callers get the element back from the identifier interface.
 */
using Aveva.Core.Database;
using Aveva.Core.PMLNet;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Data
{
    public class AvevaElementIdentifier : BaseElementIdentifier
    {
        public IElement? Element { get; }

        /// <summary>
        /// Null or unusable elements get an identifier with no element. Its name is "Invalid
        /// Element " plus the ref number, or plus "null" when the element itself is null.
        /// </summary>
        public static AvevaElementIdentifier Create(IElement? element)
        {
            if (!((IAddinElement?)element).IsUsable())
            {
                return new AvevaElementIdentifier(element?.RefNoString ?? "null");
            }

            return new AvevaElementIdentifier((IElement)element);
        }

        public AvevaElementIdentifier(IElement element) : base(element.RefNoString, element.Name)
        {
            Element = element;
        }

        private AvevaElementIdentifier(string refNoString) : base(refNoString, "Invalid Element " + refNoString)
        {
            Element = null;
        }
        
    }

    public static class ElementIdentifierExtensions
    {
        /// <summary>
        /// The explicit cast throws InvalidCastException if the identifier is some other type; a
        /// null identifier gives null.
        /// </summary>
        public static IElement? GetElement(this IElementIdentifier? elementIdentifier)
        {
            return ((AvevaElementIdentifier?)elementIdentifier)?.Element;
        }
    }
}
