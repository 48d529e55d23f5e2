namespace Dravarix.Core.Elements.Helper
{
    /// <summary>
    ///     Role of the elements that implement it, as its callers use it.
    /// </summary>
    public interface ITubingLike : IRoutedElement
    {
        double Length { get; }

        Dravarix.Base.Geometry.IDirection Direction { get; }
    }
}
