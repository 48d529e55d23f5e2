using System;

namespace Dravarix.Base.Catalog.Listing
{
    /// <summary>
    /// Contains possible states for PartslistLabelMode.
    /// </summary>
    [Flags]
    public enum PartslistLabelMode
    {
        /// <summary>
        /// PartslistLabelMode is set to all with quantity.
        /// </summary>
        AllWithQty = 0x01,

        /// <summary>
        /// PartslistLabelMode is set to all without quantity.
        /// </summary>
        AllWithoutQty = 0x02,
    }
}
