/*
 * StartNew returns a new no-op EmptyRequestContext on every call.
 */
namespace Dravarix.Base.Utils.Requests
{
    public class EmptyRequestContextManager : IRequestContextManager
    {
        public IRequestContext StartNew()
        {
            return new EmptyRequestContext();
        }
    }
}
