/*
 * Defines reading a typed value from an element; the base classes keep the attribute name, and the
 * array variant also keeps a position.
 */
using Dravarix.Core.Elements;

namespace Dravarix.Dralavik.DravaBex.Infrastructure
{
    internal interface IUda<T>
    {
        T GetFrom(IElement element);
    }

    internal abstract class AbstractUda<T> : IUda<T>
    {
        protected string Name { get; }

        protected AbstractUda(string name)
        {
            Name = name;
        }

        public abstract T GetFrom(IElement element);
    }

    internal abstract class AbstractArrayUda<T> : AbstractUda<T>
    {
        /// <summary>
        /// The position within the named attribute; Udas passes 0 for the first entry.
        /// </summary>
        protected int Index { get; }

        protected AbstractArrayUda(string name, int index) : base(name)
        {
            Index = index;
        }
    }
}
