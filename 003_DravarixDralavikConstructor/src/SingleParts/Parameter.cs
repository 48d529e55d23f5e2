/*
 * Immutable parameter with a caption, a type, a value and bounds. It is changed only by making
 * copies through CloneWith.
 */
using System;

namespace Dravarix.Dralavik.Constructor.SingleParts
{
  internal class Parameter : IParameter
  {
    public Parameter(string caption, ParameterType type, double value = 0.0, double min = 0.0, double max = 0.0)
    {
      this.Caption = caption;
      this.Type = type;
      this.Value = value;
      this.Min = min;
      this.Max = max;
    }

    public string Caption { get; }

    public ParameterType Type { get; }

    public double Value { get; }

    public double Min { get; }

    public double Max { get; }

    /// <summary>
    /// A null bound keeps the current one. For example, CloneWith(5, null, 10) on a parameter with
    /// Min 2 gives 5 in a range of 2 to 10.
    /// </summary>
    public IParameter CloneWith(double value, double? min, double? max) =>
      new Parameter(this.Caption, this.Type, value, min ?? this.Min, max ?? this.Max);

    public override string ToString() =>
      $"{this.Caption} of type {this.Type} with value {this.Value}, to be between {this.Min} and {this.Max}.";
  }
}
