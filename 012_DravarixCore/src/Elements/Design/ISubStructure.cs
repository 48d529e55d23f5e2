using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     The role of <see cref="SubStructure"/>, with the members it offers.
    /// </summary>
    public interface ISubStructure : IStructureLike
    {
    }
}
