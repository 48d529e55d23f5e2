using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     The role of <see cref="SubFramework"/>, with the members it offers.
    /// </summary>
    public interface ISubFramework : IFrameworkLike
    {
    }
}
