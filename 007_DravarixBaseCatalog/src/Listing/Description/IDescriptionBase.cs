namespace Dravarix.Base.Catalog.Listing.Description
{
    /// <summary>
    /// Specifies a description base, which describes an element.
    /// </summary>
    public interface IDescriptionBase
    {
        string Text { get; }

        string ItemNumber { get; }

        string FullText { get; }

        double? ActualLength { get; }

        double? Mass { get; }
    }
}
