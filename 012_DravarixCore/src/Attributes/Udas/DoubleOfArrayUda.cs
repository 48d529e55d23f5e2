/*
 * Exposes one slot of a double-array attribute as a single double attribute. Each read passes the
 * stored index to the wrapped array accessor's Get, GetOrZero or GetOrNaN, and Element comes from
 * that array accessor.
 */
using Dravarix.Core.Elements;

namespace Dravarix.Core.Attributes.Udas
{
    internal partial class DoubleOfArrayUda : IDoubleUda
    {
        /// <summary>
        /// Builds a new DoubleArrayUda over the element and delegates to the wrapping constructor.
        /// Name is assigned again after that constructor runs, so the name passed here is the one
        /// kept.
        /// </summary>
        public DoubleOfArrayUda(Dravarix.Base.Addin.Elements.IAddinElement element, string name, int index)
            : this(new DoubleArrayUda(element, name), index)
        {
            Name = name;
        }

        public DoubleOfArrayUda(IDoubleArrayUda arrayUda, int index)
        {
            Index = index;
            ArrayUda = arrayUda;
            Name = arrayUda.Name;
        }

        public string Name { get; }
        private int Index { get; }
        private IDoubleArrayUda ArrayUda { get; }

        public IElement Element => ArrayUda.Element;

        public double Get()
        {
            return ArrayUda.Get(Index);
        }

        public double GetOrZero()
        {
            return ArrayUda.GetOrZero(Index);
        }

        public double GetOrNaN()
        {
            return ArrayUda.GetOrNaN(Index);
        }
    }
}
