/*
 * Base for UDA wrappers: it binds one named attribute of an element at construction, and
 * subclasses read and write through that bound attribute.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Attributes.Udas
{
    internal abstract class AbstractUda : IUda
    {
        protected AbstractUda(IAddinElement element, string name)
        {
            Name = name;
            // The cast throws InvalidCastException when the add-in element does not also implement
            // IElement.
            Element = (IElement)element;
            Attribute = Element.Attributes[name];
        }

        public IElement Element { get; }

        public string Name { get; }

        protected IBoundAttribute Attribute { get; }

        public void Reset()
        {
            // The null-conditional makes Reset do nothing when the name lookup produced no
            // attribute.
            Attribute?.SetToDefaultValue();
        }
    }
}
