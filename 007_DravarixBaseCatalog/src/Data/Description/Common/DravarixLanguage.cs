/*
 * Flags, so languages combine with |. None is 0, and HasFlag(None) is true for every value.
 */
using System;

namespace Dravarix.Base.Catalog.Data.Description.Common
{
    [Flags]
    public enum DravarixLanguage
    {
        None = 0x0000,
        Neutral = 1 << 0,
        English = 1 << 1,
        German = 1 << 2,
        Dutch = 1 << 3
    }
}
