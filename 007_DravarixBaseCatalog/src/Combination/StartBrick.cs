/*
 * Marks the brick that AbstractPackage.HasStart expects first in a row. It offers a shared Any
 * instance and an internal variant that demands a profile's AsAttached requirement.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Base.Catalog.Combination
{
    public class StartBrick : Brick
    {
        public static StartBrick Any { get; } = new StartBrick("Any Start");

        public StartBrick(string caption) : base(caption)
        {
        }
    }

    internal class ProfileStartBrick : StartBrick
    {
        public ProfileStartBrick(AddinProfile profile) : base($"{profile.Caption} as attached")
        {
            Demand(profile.AsAttached);
        }
    }
}
