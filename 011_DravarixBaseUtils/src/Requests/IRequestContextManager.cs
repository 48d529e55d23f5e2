/*
 * Declares an empty interface that has no members.
 */
namespace Dravarix.Base.Utils.Requests
{
    public interface IRequestContextManager
    {
    }
}
