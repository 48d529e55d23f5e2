/*
 * A requirable property that belongs to a group and has a present state and a forbidding
 * requirement.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IPresentProperty : IRequirableProperty
    {
        IPropertyGroup Group { get; }

        IPresentState Present { get; }

        IRequirement Forbid { get; }
    }
}
