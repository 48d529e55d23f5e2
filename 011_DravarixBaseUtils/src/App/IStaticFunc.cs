/*
 * Declares one operation that takes any number of arguments and returns an object.
 */
namespace Dravarix.Base.Utils.App
{
    public interface IStaticFunc
    {
        object Execute(params object[] args);
    }
}
