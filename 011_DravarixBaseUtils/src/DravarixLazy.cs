using System;

namespace Dravarix.Base.Utils
{
    /// <summary>
    /// a value made on first use
    /// </summary>
    public class DravarixLazy<T>
    {
        private readonly Lazy<T> _lazy;

        public DravarixLazy(Func<T> create)
        {
            _lazy = new Lazy<T>(create);
        }

        public T Value => _lazy.Value;

        public bool ValueWasInitialised => _lazy.IsValueCreated;
    }
}
