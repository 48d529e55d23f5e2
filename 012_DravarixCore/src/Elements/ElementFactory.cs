using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Elements
{
    public static class ElementFactory
    {
        public static bool Exists(string name) => AvevaElementFactory.Exists(name);

        public static IElement GetOrNull(string name) => AvevaElementFactory.GetOrNull(name);

        public static bool TryGet(string name, out IElement element)
        {
            element = GetOrNull(name);
            return element != null;
        }
    }
}
