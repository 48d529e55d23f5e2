/*
 * Message levels ordered from Information up to Error.
 */
namespace Dravarix.Dralavik.Constructor;

public enum Severity
{
    Information = 0,
    Warning = 1,
    Error = 2,
}
