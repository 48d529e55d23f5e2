using Dravarix.Core.Arrangement.Identification;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    public class UnidentifiedPipePackage : PipePackage
    {
        public override string Caption { get; }

        #region Singleton

        public static PipePackage Instance { get; } = new UnidentifiedPipePackage();

        public override string ShortInfo { get; } = "Unidentified Pipe Package";

        private UnidentifiedPipePackage()
        {
            Caption = "UnidentifiedPipeBrickRowInfo";
            // Runs after Caption is assigned, since the fallback identifier takes its name from
            // it.
            Id = new RowIdentifier(Identification.Identification.AddFallbackIdentifier(Caption));
            BuildAction = (a, b, c, d) => { };
        }

        #endregion
    }
}
