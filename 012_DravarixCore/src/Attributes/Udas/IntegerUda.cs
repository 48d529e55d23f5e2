/*
 * Reads and writes an integer attribute value directly through AbstractUda's Attribute, with no
 * conversion, defaulting or validation in between.
 */
namespace Dravarix.Core.Attributes.Udas
{
    internal class IntegerUda : AbstractUda, IIntegerUda
    {
        public IntegerUda(Dravarix.Base.Addin.Elements.IAddinElement element, string name) : base(element, name) {}

        public int Get()
        {
            return Attribute.IntegerValue;
        }

        public void Set(int value)
        {
            Attribute.IntegerValue = value;
        }
    }
}
