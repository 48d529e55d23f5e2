/*
 * Reads and writes a string attribute value directly through AbstractUda's Attribute, with no
 * conversion, defaulting or validation in between.
 */
namespace Dravarix.Core.Attributes.Udas
{
    internal class StringUda : AbstractUda, IStringUda
    {
        public StringUda(Dravarix.Base.Addin.Elements.IAddinElement element, string name) : base(element, name) {}

        public string Get()
        {
            return Attribute.StringValue;
        }

        public void Set(string value)
        {
            Attribute.StringValue = value;
        }
    }
}
