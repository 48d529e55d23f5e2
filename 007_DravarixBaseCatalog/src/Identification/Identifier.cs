/*
 * Holds the catalog identity of a brick, made up of its id, a description and the family it
 * belongs to; Caption builds a display text from the parts of the description.
 */
using System;
using System.Drawing;

namespace Dravarix.Base.Catalog.Identification
{
    internal class Identifier : IIdentifier
    {
        public Identifier(
            string dravarixId,
            IIdentifierDescription description,
            IFamily family,
            Func<Image> getPic)
        {
            DravarixId = dravarixId;
            Description = description;
            Family = family;

            // Constructing an identifier adds it to its family at once, so the family must not be
            // null and every new instance joins it.
            family.Add(this);
        }

        public string DravarixId { get; }

        public IIdentifierDescription Description { get; }

        public IFamily Family { get; }

        /// <summary>
        /// Example: description "Plate" with 3 pieces and positioning "left" gives "3x Plate
        /// (left)". With 1 piece or no piece count the prefix is left out, and a null or empty
        /// positioning drops the bracket.
        /// </summary>
        public string Caption
        {
            get
            {
                string caption = Description.Description;

                if (Description.Pieces is int pieces && pieces > 1)
                {
                    caption = $"{Description.Pieces}x {caption}";
                }

                if (!string.IsNullOrEmpty(Description.Positioning))
                {
                    caption += $" ({Description.Positioning})";
                }

                return caption;
            }
        }
    }

    internal class IdentifierDescription : IIdentifierDescription
    {
        /// <summary>
        /// Pieces and positioning are optional, and the private constructor leaves Create as the
        /// only way to build a description.
        /// </summary>
        public static IIdentifierDescription Create(
            string description,
            int? pieces = null,
            string positioning = null)
        {
            return new IdentifierDescription(pieces, description, positioning);
        }

        private IdentifierDescription(int? pieces, string description, string positioning)
        {
            Pieces = pieces;
            Description = description;
            Positioning = positioning;
        }

        public int? Pieces { get; }
        public string Description { get; }
        public string Positioning { get; }
    }
}
