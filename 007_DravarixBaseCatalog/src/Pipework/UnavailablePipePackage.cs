/*
 * Singleton pipe package for a result that is unavailable, identified by one fallback identifier
 * with the no-item picture.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Pipework
{
    public class UnavailablePipePackage : PipePackage
    {
        private UnavailablePipePackage()
        {
            // Caption has to be set first, because the fallback identifier is built from it.
            Caption = "Unavailable Pipe Package";

            this.Id = new RowIdentifier(new IIdentifier[]
            {
                Identification.Identification.AddFallbackIdentifier(Caption, Picturing.GetNoItem)
            });
        }

        public static PipePackage Instance { get; } = new UnavailablePipePackage();

        public override string Caption { get; }
    }
}
