namespace Dravarix.Core.Elements.Helper
{
    public interface IDrawingElement : IElement
    {
        /// <summary>
        /// The function code. This is used to navigate between elements in the 3D world and 2D worlds by observing the
        /// function hierarchy.
        /// </summary>
        string Function { get; set; }
    }
}
