/*
 * Two flag bits, so Metric | Imperial is 3; no member is zero.
 */
using System;

namespace Dravarix.Base.Catalog.Listing
{
    [Flags]
    public enum UnitSystem
    {
        Metric = 0x01,

        Imperial = 0x02,
    }
}
