/*
 * Describes an item with a length: the actual value, whether it can be ordered, an optional order
 * length and two text labels.
 */
namespace Dravarix.Core.Listing.Description
{
    public interface ILengthProvider
    {
        double ActualLength { get; }
        bool ActualLengthIsNotOrderable { get; }
        double? OrderLength { get; }
        string LengthLabel { get; }
        string ConsoleLengthLabel { get; }
    }
}
