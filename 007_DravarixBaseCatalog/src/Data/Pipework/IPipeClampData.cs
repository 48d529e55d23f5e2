using Dravarix.Base.Catalog.Pipework;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Data.Pipework
{
    public interface IPipeClampData 
    {
        /// <summary>
        /// Gets the clamp dravarix id.
        /// </summary>
        /// <value>The clamp dravarix id.</value>
        string ClampDravarixId { get; }

        /// <summary>
        /// Gets the minimum clamping width (the diameter at which the lower side of the clamp band contacts the pipe).
        /// </summary>
        /// <value>The minimum clamping width.</value>
        double MinClampingWidth { get; }

        /// <summary>
        /// Gets the maximum clamping width (the diameter at which the upper side of the clamp band contacts the pipe).
        /// </summary>
        /// <value>The maximum clamping width.</value>
        double MaxClampingWidth { get; }

        /// <summary>
        /// Gets the width of the band.
        /// </summary>
        /// <value>The width of the band.</value>
        double BandWidth { get; }

        /// <summary>
        /// Gets the additional clearance value (meaning the distance between clamp height and the highest inlay height).
        /// </summary>
        /// <value>The additional clearance.</value>
        double AdditionalClearance { get; }

        /// <summary>
        /// Gets if an inlay profile is possible or if the clamp should always contact the pipe.
        /// </summary>
        /// <value>Is inlay profile possible.</value>
        bool InlayPossible { get; }

        /// <summary>
        /// Gets a collection of supported rod data
        /// </summary>
        /// <value>A supported rod data collection.</value>
        IEnumerable<RodSizeData> SupportedRodSizes { get; }
    }
}
