using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     Role of the elements that implement it, as its callers use it.
    /// </summary>
    public interface IGeneralPart : ISpcoLikeCatSpec
    {
    }
}
