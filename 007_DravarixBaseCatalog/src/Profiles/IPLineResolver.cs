/*
 * Resolves P-line names to identifiers. The base resolver maps strings, offers a Try form, and
 * exposes NA directly. The contravariant generic form also maps a host-specific P-line value to a
 * ModelAxis or to an identifier.
 */
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;

namespace Dravarix.Base.Catalog.Profiles
{
    public interface IPLineResolver<in TAddinPLine> : IPLineResolver
    {
        ModelAxis GetPLine(TAddinPLine addinPLine);

        IPLineIdentifier GetPLineIdentifier(TAddinPLine addinPLine);
    }

    public interface IPLineResolver
    {
        IPLineIdentifier NA { get; }

        IPLineIdentifier GetPLineIdentifier(string addinPLine);

        bool TryGetPLineIdentifier(string addinPLine, out IPLineIdentifier pLineIdentifier);
    }
}
