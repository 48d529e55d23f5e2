using Dravarix.Base.Addin;

namespace Dravarix.Core.Interop.Design.Highlighting
{
    /// <summary>
    ///     The highlighting the tool windows show in the 3D view while the mouse is over an element's control.
    /// </summary>
    public static class Highlighting
    {
        /// <summary>
        ///     The hints, set up by <see cref="AvevaInteropConfiguration"/> as <see cref="AddinConfiguration.Hints"/>.
        /// </summary>
        public static Enhancer Hints => (Enhancer)AddinConfiguration.Hints;
    }
}
