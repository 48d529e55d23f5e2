/*
 * Singleton pipe package for a result that could not be identified, identified by one fallback
 * identifier with the no-item picture.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Pipework
{
    public class UnidentifiedPipePackage : PipePackage
    {
        private UnidentifiedPipePackage()
        {
            // Caption has to be set before Id, because the identifier is created from the caption.
            Caption = "Unidentified Pipe Package";

            this.Id = new RowIdentifier(new IIdentifier[]
            {
                Identification.Identification.AddFallbackIdentifier(Caption, Picturing.GetNoItem)
            });
        }

        public static PipePackage Instance { get; } = new UnidentifiedPipePackage();

        public override string Caption { get; }
    }
}
