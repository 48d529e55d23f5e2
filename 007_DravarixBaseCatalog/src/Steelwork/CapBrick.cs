/*
 * Builds a lonely steel brick placed at Positioning.CenterNA. Its allowed predecessors come either
 * from bricks passed in or from the start bricks of addin profiles. The base class adds the
 * unconnected demand and the end successor.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;


namespace Dravarix.Base.Catalog.Steelwork
{
    public class CapBrick : UnconnectedSteelBrick
    {
        public CapBrick(IBaseData data, IFamily family) : base(data, family, Positioning.CenterNA) { }

        public CapBrick(IBaseData data, IFamily family, params IBrick[] predecessors) : base(data, family, Positioning.CenterNA)
        {
            foreach (var pred in predecessors)
                AddPredecessor(pred);
        }

        /// <summary>
        /// Each profile contributes only its StartBrick, so this cap may follow any listed profile.
        /// </summary>
        public CapBrick(IBaseData data, IFamily family, params AddinProfile[] profiles) : base(data, family, Positioning.CenterNA)
        {
            foreach (var profile in profiles)
                AddPredecessor(profile.StartBrick);
        }
    }
}
