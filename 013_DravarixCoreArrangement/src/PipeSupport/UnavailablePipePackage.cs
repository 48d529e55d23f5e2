/*
 * Singleton placeholder package whose id wraps a fallback identifier and family both named after
 * its caption, with a build action that does nothing.
 */
using Dravarix.Core.Arrangement.Identification;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    public class UnavailablePipePackage : PipePackage
    {
        public override string Caption { get; }

        #region Singleton

        public static PipePackage Instance { get; } = new UnavailablePipePackage();

        public override string ShortInfo { get; } = "Unavailable Pipe Package";

        private UnavailablePipePackage()
        {
            Caption = "UnavailablePipeBrickRowInfo";
            // Caption must be set first because it names the fallback registration.
            Id = new RowIdentifier(Identification.Identification.AddFallbackIdentifier(Caption));
            BuildAction = (a, b, c, d) => { };
        }

        #endregion
    }
}
