/*
 * Wraps a fixing that acts as a compound fitting. Its placement lives on the owning
 * positioning-line datum and that datum's owner, not on the fixing itself. The section is found
 * three owners up, and the positioning line and Y direction are read and written through the
 * datum. The distance combines a proportional part with an absolute part held on the datum's
 * owner. Subfittings are created as members through AddSubfitting, and ApplyData follows the same
 * order as Fitting: joint, catalogue data, line, orientation, position, extra blueprints.
 */
namespace Dravarix.Core.Elements.Design;

using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Converter;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.PPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;

internal class FixingFitting : StructuralCatalogDefinedElement, ICompoundFittingLike, IFittingLike
{
	public FixingFitting(DbElement dbElement) : base(dbElement, DbElementTypeInstance.FIXING)
	{
	}

	/// <summary>
	/// Hides the base Owner behind the datum cast; an owner of any other type makes this cast
	/// throw.
	/// </summary>
	private IPositioningLineDatum Owner => (IPositioningLineDatum)base.Owner;

	public IEnumerable<ISubfittingLike> Members => base.Members.Cast<ISubfittingLike>();

	public override IPosition Position {
		get => DbElement.GetWorldPosition(DbAttributeInstance.POS);
		// Only the setter goes through the section centerline; the getter reads the stored world
		// POS directly.
		set => ZDistance = OwningSection.AsUnboundedCenterline().DirectedDistance(value);
	}

	private double ProportionalDistance {
		get => Owner.Owner.ProportionalDistance;
		set => Owner.Owner.ProportionalDistance = value;
	}
	
	private double InternalZDistance {
		get => Owner.Owner.ZDistance;
		set => Owner.Owner.ZDistance = value;
	}
	
	public double ZDistance {
		// The distance is the proportional part scaled by the section length plus the absolute
		// part, e.g. 0.5 × 4000 + 100 = 2100. Setting it zeroes the proportional part and stores
		// the whole value as absolute.
		get => ProportionalDistance * OwningSection.Length + InternalZDistance;
		private set {
			ProportionalDistance = 0;
			InternalZDistance = value;
		}
	}

	public string GenericType {
		get => DbElement.GetString(DbAttributeInstance.GTYP);
		set => DbElement.SetAttribute(DbAttributeInstance.GTYP, value);
	}

	public IAddinJointElement? MasterJoint {
		get => this.MasterUda().GetOrNullAfterRepair();
		set => this.MasterUda().Set(value);
	}
	
	public ISectionLike? OwningSection => DbElement.Owner.Owner.Owner.GetOrNull<ISectionLike>();

	public IEnumerable<IBlueprint> AdditionalBlueprints {
		get => this.AddItemsUda().Get().Select(c => new AvevaBlueprint(c)); // do not get AvevaBlueprint directly because of cycle
		set => this.AddItemsUda().SetOrClear(value.OfType<AvevaBlueprint>().Select(a => a.CatSpec).ToArray());
	}

	public IPLineIdentifier? PLineIdentifier {
		get => PositioningLine?.Identifier;
		set => PositioningLine = OwningSection.PLines[value];
	}

	public IPLine? PositioningLine {
		get => Owner.PositioningLine;
		set => Owner.PositioningLine = value;
	}

	public IPosition LocalPosition {
		// Shares the POS attribute that Position reads as a world position, so writing it moves
		// the fixing.
		get => DbElement.GetPosition(DbAttributeInstance.POS).ToIPosition();
		set => DbElement.SetAttribute(DbAttributeInstance.POS, value.ToAvevaPosition());
	}

	public override IPPoints PPoints => new PPoints(DbElement);

	/// <summary>
	/// Unlike Fitting, this leaves GenericType untouched when the specification component changes.
	/// </summary>
	protected override void OnSpecificationComponentSet(ICatSpec? value)
	{
	}

	/// <summary>
	/// Normal orientation means the datum's Y direction matches the positioning line's section
	/// direction; inversion points it the opposite way.
	/// </summary>
	public bool IsNormalOriented => Owner.YDirection.IsAlmostSame(PositioningLine.SectionDirection);

	public void SetNormalOrientation()
	{
		var pLine = PositioningLine;
		Owner.YDirection = pLine.SectionDirection;
	}

	public void SetInvertedOrientation()
	{
		var pLine = PositioningLine;
		Owner.YDirection = pLine.SectionDirection.Opposite();
	}

	public bool IsAtStart()
		=> Math.Abs(ZDistance / OwningSection.Length) < 0.0001;

	public bool IsAtEnd()
		=> Math.Abs(ZDistance / OwningSection.Length - 1.0) < 0.0001;

	public void ApplyData(IAddinJointElement joint, IAddinFittingData data)
	{
		MasterJoint = joint;

		Blueprint = data.Blueprint;
		DesignParameter = data.DesignParameter;
		PositioningLine = OwningSection.PLines[data.PLineIdentifier];

		if (data.NormalOrientation) {
			SetNormalOrientation();
		} else {
			SetInvertedOrientation();
		}
			
		SetPosition(data.Position);

		AdditionalBlueprints = data.AdditionalBlueprints;

		LocalPosition = Dravarix.Base.Geometry.Position.Origin;
	}

	public ISubfittingLike AddSubfitting(IPPoint? ppoint = null, double mainOffset = 0, double altOffset = 0, double betaAngle = 0)
	{
		// Each setter below repositions the new member through its UpdatePosition, using the
		// values already set. Arrive is therefore assigned before the offsets and angle that are
		// measured from it.
		var result = this.CreateAsLastMember<ISubfittingLike>(DbElementTypeInstance.FIXING);
		result.Arrive = ppoint;
		result.MainOffset = mainOffset;
		result.AltOffset = altOffset;
		result.BetaAngle = betaAngle;
		return result;
	}

	public override void Delete()
	{
		DeleteWithOwnerIfEmpty();
	}
	
	public void SetPosition(ConnectionSide side)
	{
		// Same rule as Fitting: start flags win over end flags, and any other side is only logged.
		if (side.IsPartlyIn(ConnectionSide.Start | ConnectionSide.EastStart | ConnectionSide.TopStart | ConnectionSide.BackStart | ConnectionSide.WestStart | ConnectionSide.BottomStart)) {
			Position = PositioningLine.Start;
		} else if (side.IsPartlyIn(ConnectionSide.End | ConnectionSide.EastEnd | ConnectionSide.TopEnd | ConnectionSide.BackEnd | ConnectionSide.WestEnd | ConnectionSide.BottomEnd)) {
			Position = PositioningLine.End;
		} else {
			DravarixLog.Error($"Connection side {side} requires explicit position.");
		}
	}

	public void SetPosition(IPosition explicitPosition)
	{
		Position = PositioningLine.ToUnboundedLine().NearestPointTo(explicitPosition);
	}
}
