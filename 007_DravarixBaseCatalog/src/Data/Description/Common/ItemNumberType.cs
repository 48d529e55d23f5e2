/*
 * Flags, so Addin and Custom combine to 3. No member has the value 0.
 */
using System;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.Data.Description.Common
{
    [Flags]
    public enum ItemNumberType
    {
        Addin = 0x0001,
        Custom = 0x0002,
    }
}
