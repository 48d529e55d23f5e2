/*
 * Defines the pipe package type, a factory that wraps a central brick into one, and two singleton
 * placeholder packages for an unidentified or unavailable package, each carrying a fallback
 * identifier.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Pipework.Build
{
    public class PipePackage : AbstractPackage
    {
        public static SimplePackageFactory CreateFactory() =>
            new SimplePackageFactory(b => new PipePackage(b));
        
        protected PipePackage(IBrick centralBrick = null) : base(centralBrick)
        {

        }
        
        protected PipePackage(IEnumerable<IBrick> bricks) : base(bricks)
        {

        }

        /// <summary>
        /// True only for the two placeholder singletons, so callers can tell them apart from real
        /// packages.
        /// </summary>
        public static bool IsSpecial(IPackage package)
        {
            return package is UnidentifiedPipePackage or UnavailablePipePackage;
        }
    }
        
    public class UnidentifiedPipePackage : PipePackage
    {
        public override string Caption { get; }

        private UnidentifiedPipePackage() : base()
        {
            Caption = "Unidentified Pipe Package";
            // Registers a fallback identifier from the caption with the no-item picture; this runs
            // once, when the static Instance is first initialized.
            Id = new RowIdentifier(Identification.Identification.AddFallbackIdentifier(Caption, Picturing.GetNoItem));
        }
            
        public static IPackage Instance { get; } = new UnidentifiedPipePackage();
    }

    public class UnavailablePipePackage : PipePackage
    {
        public override string Caption { get; }

        private UnavailablePipePackage() : base()
        {
            Caption = "Unavailable Pipe Package";
            Id = new RowIdentifier(Identification.Identification.AddFallbackIdentifier(Caption, Picturing.GetNoItem));
        }
            
        public static IPackage Instance { get; } = new UnavailablePipePackage();
    }
}
