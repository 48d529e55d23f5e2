/*
 * Base class storing an untyped object for subclasses to wrap.
 */
namespace Dravarix.Base.Utils.App
{
    public class WrappedClass
    {
        protected WrappedClass(object obj)
        {
            Object = obj;
        }

        protected object Object { get; }
    }
}
