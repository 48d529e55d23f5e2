/*
 * Length provider for a length taken directly from the model, with no order-length lookup.
 */
namespace Dravarix.Core.Listing.Description
{
    public class SimpleLengthProvider : ILengthProvider
    {
        /// <summary>
        /// Always orderable, with order length equal to the given length. Unlike LengthProvider,
        /// both labels always show the separator and length, for example " x 1240".
        /// </summary>
        public SimpleLengthProvider(int length)
        {
            ActualLength = length;
            ActualLengthIsNotOrderable = false;
            OrderLength = ActualLength;
            LengthLabel = $"{LengthProvider.LengthSeparator}{length}";
            ConsoleLengthLabel = $"{LengthProvider.LengthSeparator}{length}";
        }

        public double ActualLength { get; }

        public bool ActualLengthIsNotOrderable { get; }

        public double? OrderLength { get; }

        public string LengthLabel { get; }

        public string ConsoleLengthLabel { get; }
    }
}
