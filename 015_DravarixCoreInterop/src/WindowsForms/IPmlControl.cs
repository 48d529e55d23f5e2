using Dravarix.Base.Addin.WindowsForms;

namespace Dravarix.Core.Interop.WindowsForms
{
    /// <summary>
    ///     A control of the tool windows: blocked while an action runs, refreshed after it (see <see cref="ControlExtensions"/>).
    /// </summary>
    public interface IPmlControl : IDravarixControl
    {
    }
}
