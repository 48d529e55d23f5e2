using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     The role of <see cref="PipeClamp"/>, with the members it offers.
    /// </summary>
    public interface IPipeClamp : IHangerMember
    {
    }
}
