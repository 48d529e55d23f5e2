/*
 * No-op list accessor that UdaFactory returns when a void accessor is requested. It keeps only a
 * name, has no element, always reads as an empty sequence and never reports invalid values. It
 * ignores every Set, SetOrClear, Add, Remove, Reset and Repair call, including calls with null
 * arguments.
 */
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Attributes.Udas
{
    internal class ElementsVoidUda<T> : IElementsUda<T> where T : class, IAddinElement
    {
        public ElementsVoidUda(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public IElement Element => null;

        public void Reset()
        {
        }

        public System.Collections.Generic.IEnumerable<T> Get()
        {
            return Enumerable.Empty<T>();
        }

        public System.Collections.Generic.IEnumerable<T> GetValidAfterRepair()
        {
            return Enumerable.Empty<T>();
        }

        public void Set(params T[] values)
        {
        }

        public void SetOrClear(params T[] values)
        {
        }

        public void Add(params T[] values)
        {
        }

        public void Remove(params T[] values)
        {
        }

        public bool HasInvalidValues()
        {
            return false;
        }

        public void Repair()
        {
        }
    }
}
