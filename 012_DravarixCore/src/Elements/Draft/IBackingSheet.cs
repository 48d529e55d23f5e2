using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///		Interface for a backing sheet element.
    /// </summary>
    public interface IBackingSheet : IElement
    {
        /// <summary>
        ///     Gets or sets the Size of the backing sheet (default value is 594*420)
        /// </summary>
        XYSize Size { get; set; }
        
        /// <summary>
        ///     Gets or sets the font of the backing sheet (default value is <see cref="DraftFont.S" />)
        /// </summary>
        DraftFont Font { get; set; }
        
        /// <summary>
        ///     Gets the accepted font type of the backing sheet (default is PlotFont<see cref="FontType.PlotFont" />)
        /// </summary>
        FontType AcceptedFontType { get; }
    }
}
