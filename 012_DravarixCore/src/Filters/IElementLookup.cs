using Aveva.Core.Database.Filters;
using Aveva.Core.Database;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System;

namespace Dravarix.Core.Filters
{
    /// <summary>
    ///     The role of <see cref="ElementLookup"/>, with the members it offers.
    /// </summary>
    public interface IElementLookup
    {
        bool IsValid(IElement elem);
        bool IsValidOrHasValidOwner(IElement element, out IElement validElement);
        void CollectAll(Action<T> action);
        void CollectNames(Action<string> action);
        ElementLookup<T> Where(Predicate<T> slowFilter);
        ElementLookup<T> WithPurpose(string purpose);
        ElementLookup<T> WithWriteAccess();
    }
}
