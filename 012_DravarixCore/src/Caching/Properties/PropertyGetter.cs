/*
 * Declares an empty internal class with no members and no behaviour.
 */
namespace Dravarix.Core.Caching.Properties
{
    class PropertyGetter
    {
    }
}
