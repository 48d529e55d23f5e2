using Dravarix.Core.Elements;

namespace Dravarix.Dralavik.DravaBex.Infrastructure
{
    /// <summary>
    /// A real attribute; an unset one reads as zero.
    /// </summary>
    internal class DoubleUda : AbstractUda<double>
    {
        internal DoubleUda(string name) : base(name)
        {
        }

        public override double GetFrom(IElement element) => new DoubleNullUda(Name).GetFrom(element) ?? 0;
    }

    /// <summary>
    /// A real attribute; an unset one reads as null.
    /// </summary>
    internal class DoubleNullUda : AbstractUda<double?>
    {
        internal DoubleNullUda(string name) : base(name)
        {
        }

        public override double? GetFrom(IElement element)
        {
            var attribute = element.Attributes[Name];
            return attribute.HasDefaultValue() ? (double?)null : attribute.DoubleValue;
        }
    }

    /// <summary>
    /// One element of a real array attribute; an unset array or a missing element reads as zero.
    /// </summary>
    internal class DoubleArrayUda : AbstractArrayUda<double>
    {
        internal DoubleArrayUda(string name, int index) : base(name, index)
        {
        }

        public override double GetFrom(IElement element) => new DoubleNullArrayUda(Name, Index).GetFrom(element) ?? 0;
    }

    /// <summary>
    /// One element of a real array attribute; an unset array or a missing element reads as null.
    /// </summary>
    internal class DoubleNullArrayUda : AbstractArrayUda<double?>
    {
        internal DoubleNullArrayUda(string name, int index) : base(name, index)
        {
        }

        public override double? GetFrom(IElement element)
        {
            var attribute = element.Attributes[Name];
            var values = attribute.HasDefaultValue() ? null : attribute.DoubleArrayValue;
            return values != null && Index < values.Length ? values[Index] : (double?)null;
        }
    }
}
