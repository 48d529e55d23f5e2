/*
 * A pipework detail record for an inlay on a pipe attachment. Its length is replaced by the
 * rounded circumference of the outside diameter.
 */
using System;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Listing.Description;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Listing.Tabulation
{
    public class InlayData : Data
    {
        /// <summary>
        /// First() throws when there are no detailed descriptions, while the part description uses
        /// FirstOrDefault.
        /// </summary>
        public InlayData(IElement element, IPipeAttaLike pipeAtta, string supportName, IElementDescription elementDescription) :
            base(pipeAtta, elementDescription.DetailedDescriptions.FirstOrDefault()?.PartDescriptionOrNull, Source.Pipework, pipeAtta, supportName, elementDescription.DetailedDescriptions.First(), DataType.Detail)
        {
            // An outside diameter of 100 gives 314.159…, which rounds to 314, using Math.Round's
            // default round-half-to-even.
            this.Length = Math.Round(pipeAtta.OutsideDiameter * Math.PI);
        }
    }
}
