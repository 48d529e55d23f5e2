/*
 * Converts between position text and IPosition using the Aveva Position parser and formatter; a
 * failed parse gives false and null.
 */
using Aveva.Core.Geometry;
using Dravarix.Base.Addin.Infrastructure;
using IPosition = Dravarix.Base.Geometry.IPosition;

namespace Dravarix.Core.Converter;

internal class AvevaPositionConverter : IConverter<IPosition>
{
    public bool TryParse(string text, out IPosition value)
    {
        var success = Position.Parse(text, out var pos, out _);
        value = success ? pos.ToIPosition() : null;
        return success;
    }

    public string Format(IPosition value)
    {
        return value.ToAvevaPosition().ToString();
    }
}
