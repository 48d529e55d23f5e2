using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     The role of <see cref="Screed"/>, with the members it offers.
    /// </summary>
    public interface IScreed : IPanelLike
    {
    }
}
