/*
 * Converts a part description type to the matching listing description type; only Virtual and
 * Normal are mapped.
 */
using System;
using Dravarix.Base.Catalog.Data.Description.Part;

namespace Dravarix.Base.Catalog.Listing.Description
{
    public static class PartDescriptionTypeExtensions
    {
        public static DescriptionType ToDescriptionType(this PartDescriptionType partDescriptionType)
        {
            switch (partDescriptionType)
            {
                case PartDescriptionType.Virtual: return DescriptionType.Virtual;
                case PartDescriptionType.Normal: return DescriptionType.Normal;
                default:
                    // Any other value throws a NotImplementedException whose message names the
                    // unmapped value.
                    throw new NotImplementedException(string.Format(
                        "Conversion from {0} to DescriptionType is not implemented", partDescriptionType));
            }
        }
    }
}
