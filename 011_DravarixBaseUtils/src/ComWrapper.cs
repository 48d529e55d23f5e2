/*
 * Holds an object and, on Dispose, releases it only if it is a COM object, then clears the
 * reference.
 */
using System.Runtime.InteropServices;

namespace Dravarix.Base.Utils
{
    /// <summary>
    /// holds a COM object and releases it when disposed
    /// </summary>
    public class ComWrapper<T> : IComWrapper<T>
    {
        /// <summary>
        /// Private, so instances come only from Wrap.
        /// </summary>
        private ComWrapper(T obj)
        {
            Object = obj;
        }

        public static IComWrapper<T> Wrap(T obj) => new ComWrapper<T>(obj);

        public T Object { get; private set; }

        public void Dispose()
        {
            if (Object != null && Marshal.IsComObject(Object))
            {
                Marshal.ReleaseComObject(Object);
            }
            // With Object cleared, a second Dispose call skips the release, because the null check
            // fails.
            Object = default;
        }
    }
}
