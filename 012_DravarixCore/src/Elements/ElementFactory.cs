/*
 * Looks up add-in elements by name through AvevaElementFactory; TryGet returns false when no
 * element exists or it is not a T.
 */
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Elements
{
    public static class ElementFactory
    {
        public static bool Exists(string name) => AvevaElementFactory.Exists(name);

        public static IElement GetOrNull(string name) => AvevaElementFactory.GetOrNull(name);

        public static bool TryGet<T>(string name, out T element) where T : class, IElement
        {
            element = GetOrNull(name) as T;
            return element != null;
        }
    }
}
