/*
 * Converts between direction text and IDirection using the Aveva Direction parser and formatter.
 */
using Aveva.Core.Geometry;
using Dravarix.Base.Addin.Infrastructure;
using IDirection = Dravarix.Base.Geometry.IDirection;

namespace Dravarix.Core.Converter;
internal class AvevaDirectionConverter : IConverter<IDirection>
{
    public bool TryParse(string text, out IDirection value)
    {
        // When parsing fails, the result is false and the value is null.
        var success = Direction.Parse(text, out var avDir, out _);
        value = success ? avDir.ToIDirection() : null;
        return success;
    }

    public string Format(IDirection value)
    {
        return value.ToAvevaDirection().ToString();
    }
}
