/*
 * Wraps a single non-geometric brick as a pipe package that is always valid, shows no picture and
 * reports both a start and an end. Its row identifier and family come from the brick's identifier,
 * and its caption names the catalogue spec of the brick's data.
 */
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Utils;
using Dravarix.Core.Data;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    public class NongeometricPipePackage : PipePackage
    {
        public override string Caption { get; }

        public NongeometricPipePackage(NonGeometricalBrick ngBrick)
            : base(ngBrick)
        {
            Caption = $"Nongeometric Package with »{ngBrick.Data.GetCachedCatSpec().CatSpecName}«";
            Id = new RowIdentifier(ngBrick.IdentifierOrNull);
            Family = Id.RowFamily;
            CollectRequirements();
            IsValid = true;
            GetPic = Picturing.GetNoItem;
        }

        /// <summary>
        /// Start and end are reported present whatever the brick holds.
        /// </summary>
        public override bool HasStart() => true;

        public override bool HasEnd() => true;
    }
}
