/*
 * Looks up the element type whose short name is "REVI" once, in the static constructor, and is
 * null if no type has that short name.
 */
using System.Linq;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements;

internal static class AvevaWorkarounds
{
    public static DbElementType RevisionType { get; }

    static AvevaWorkarounds()
    {
        RevisionType = DbElementType.GetAllElementTypes().FirstOrDefault(d => d.ShortName == "REVI");
    }
}
