/*
 * Marks the last brick of a complete row; a row counts as ended only when its last brick is of
 * this type, and a shared instance is provided for general use.
 */
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Base.Catalog.Combination
{
    public class EndBrick : Brick
    {
        public EndBrick(string caption) : base(caption)
        {
        }

        public static EndBrick Any { get; } = new EndBrick("Any End");
    }

    internal class ProfileEndBrick : EndBrick
    {
        /// <summary>
        /// The brick demands that the profile be owning.
        /// </summary>
        public ProfileEndBrick(AddinProfile profile) : base(profile.Caption + " as owning")
        {
            Demand(profile.AsOwning);
        }
    }
}
