/*
 * Declares a single method that prints a message string.
 */
namespace Dravarix.Base.Utils.App
{
    public interface ILogger
    {
        void Print(string message);
    }
}
