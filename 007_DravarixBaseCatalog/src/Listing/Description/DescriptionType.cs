/*
 * Flag values 1, 2, 4 and 8 combine, so Normal | Virtual is 3. No member is zero.
 */
using System;

namespace Dravarix.Base.Catalog.Listing.Description
{
    [Flags]
    public enum DescriptionType
    {
        Normal = 1,
        Virtual = 2, 
        Invalid = 4,
        Empty = 8,
    }
}
