using Dravarix.Core.Elements;
using System;

namespace Dravarix.Core.Filters
{
    /// <summary>
    ///     Finds the elements of one or more element types (<see cref="ElementLookup{T}"/>, <see cref="MultiLookup"/>).
    /// </summary>
    public interface IElementLookup
    {
        bool IsValid(IElement elem);
        bool IsValidOrHasValidOwner(IElement element, out IElement validElement);
        void CollectAll(Action<IElement> action);
        void CollectNames(Action<string> action);
        ElementLookup<S> OfType<S>() where S : IElement;
    }
}
