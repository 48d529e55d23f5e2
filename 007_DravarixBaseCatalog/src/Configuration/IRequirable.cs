/*
 * Anything that can hand out a requirement through Require.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IRequirable
    {
        IRequirement Require { get; }
    }
}
