/*
 * No-op element accessor that keeps only a name and has no element. Reads always return null, it
 * never reports an invalid value, and Set, Reset and Repair do nothing. UdaFactory returns it when
 * a void accessor is requested.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Attributes.Udas
{
    internal class ElementVoidUda<T> : IElementUda<T> where T : class, IAddinElement
    {
        public ElementVoidUda(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public IElement Element => null;

        public T GetOrNull()
        {
            return null;
        }

        public T GetOrNullAfterRepair()
        {
            return null;
        }

        public bool IsSetButInvalid()
        {
            return false;
        }

        public void Repair()
        {
        }

        public void Reset()
        {
        }

        public void Set(T value)
        {
        }
    }
}
