/*
 * Defines parameter kinds and a numeric parameter with caption and bounds. CloneWith yields a
 * parameter for a new value, optionally with new bounds.
 */
namespace Dravarix.Dralavik.Constructor.SingleParts;

public enum ParameterType { Pseudo, E, Length, Width, UseExtension, InvertE, Ori, OriBottom, Rot90, No }

public interface IParameter
{
    string Caption { get; }
    ParameterType Type { get; }
    double Value { get; }
    double Min { get; }
    double Max { get; }
    IParameter CloneWith(double value, double? min = null, double? max = null);
}
