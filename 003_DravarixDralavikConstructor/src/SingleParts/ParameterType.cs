/*
 * A fixed set of the parameter kinds that types and parts can expose.
 */
namespace Dravarix.Dralavik.Constructor.SingleParts {
  public enum ParameterType {
    Pseudo,
    E,
    Length,
    Width,
    UseExtension,
    InvertE,
    Ori,
    OriBottom,
    Rot90,
    No
  }

}
