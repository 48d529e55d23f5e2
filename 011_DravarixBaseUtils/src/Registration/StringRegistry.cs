/*
 * String-keyed registries that treat null and empty keys as invalid for lookups.
 * StringPropertyRegistry reads each key from the item through a supplied delegate.
 */
using System;

namespace Dravarix.Base.Utils.Registration
{
    public abstract class StringRegistry<T> : Registry<string, T> where T : class
    {
        protected override bool IsValid(string index)
        {
            return !string.IsNullOrEmpty(index);
        }
    }

    public class StringPropertyRegistry<T> : StringRegistry<T> where T : class
    {
        private readonly Func<T, string> _indexFunc;

        public StringPropertyRegistry(Func<T, string> indexFunc)
        {
            _indexFunc = indexFunc;
        }

        protected override string GetIndex(T item)
        {
            // With indexFunc x => x.Name, an item whose Name is "a" is stored under "a".
            return _indexFunc.Invoke(item);
        }
    }
}
