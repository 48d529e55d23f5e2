/*
 * Wraps one route attachment brick as an always valid pipe package with both ends present. It
 * takes its caption from the brick and its row identifier and family from the brick's identifier;
 * unlike the non-geometric package, it sets no picture here.
 */
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Pipework;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    public class RouteAttaPipePackage : PipePackage
    {
        public override string Caption { get; }

        public RouteAttaPipePackage(RouteAttaBrick raBrick)
            : base(raBrick)
        {
            Caption = raBrick.Caption;
            Id = new RowIdentifier(raBrick.IdentifierOrNull);
            Family = Id.RowFamily;
            CollectRequirements();
            IsValid = true;
        }

        public override bool HasStart() => true;

        public override bool HasEnd() => true;
    }
}
