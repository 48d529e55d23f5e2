/*
 * Immutable parameter value with a caption, a type and an allowed range; the bounds default to
 * zero.
 */
namespace Dravarix.Dralavik.Constructor.SingleParts
{
    internal class Parameter : IParameter
    {
        public string Caption { get; }
        public ParameterType Type { get; }
        public double Value { get; }
        public double Min { get; }
        public double Max { get; }
        public Parameter(string caption, ParameterType type, double value = 0, double min = 0, double max = 0)
        {
            Caption = caption;
            Type = type;
            Value = value;
            Min = min;
            Max = max;
        }

        /// <summary>
        /// Keeps caption and type, always takes the new value, and replaces a bound only when a
        /// non-null one is given, so CloneWith(5, null, 9) keeps Min.
        /// </summary>
        public IParameter CloneWith(double value, double? min, double? max) => new Parameter(Caption, Type, value, min ?? Min, max ?? Max);

        public override string ToString()
        {
            return $"{Caption} of type {Type} with value {Value}, to be between {Min} and {Max}.";
        }
    }
}
