using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Steelwork
{
    /// <summary>
    /// A cover of an open profile.
    /// </summary>
    public class EndCapBrick : UnconnectedSteelBrick
    {
        /// <summary>
        /// Creates a new instance with the given system family and data.
        /// </summary>
        /// <param name="data"> Defines the size of the brick. </param>
        /// <param name="family"> Define the brick style. </param>
        public EndCapBrick(IBaseData data, IFamily family) : base(data, family, Positioning.CenterNA) { }
    }
}
