/*
 * Wraps a fitting database element placed along a positioning line. Its location is stored as a
 * distance (ZDIS) and its orientation as a beta angle (BANG). The positioning line is resolved
 * from the POSL string against the owning section or, failing that, an owning wall. Position
 * converts between world points and that distance: it measures along the section centerline when a
 * section owns the fitting, and along the positioning line otherwise. ApplyData sets the line
 * before orientation and position, because both SetPosition overloads read PositioningLine.
 */
namespace Dravarix.Core.Elements.Design;

using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Converter;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.PPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;

internal class Fitting : StructuralCatalogDefinedElement, IFittingLike
{
	public Fitting(DbElement dbElement) : base(dbElement, DbElementTypeInstance.FITTING)
	{
	}

	protected Fitting(DbElement dbElement, DbElementType alternativeType) : base(dbElement, alternativeType)
	{
	}

	/// <summary>
	/// With a section owner, the stored distance is taken along the section centerline and the
	/// resulting point is projected onto the positioning line. A positioning line offset from the
	/// centerline therefore still yields a point on that line.
	/// </summary>
	public override IPosition Position
	{
		get => OwningSection is null
			? PositioningLine.ToUnboundedLine().GetPosition(ZDistance)
			: PositioningLine.ToUnboundedLine().NearestPointTo(OwningSection.AsUnboundedCenterline().GetPosition(ZDistance));
		set => ZDistance = OwningSection is null
			? PositioningLine.ToUnboundedLine().DirectedDistance(value)
			: OwningSection.AsUnboundedCenterline().DirectedDistance(value);
	}
	
	public double ZDistance {
		get => DbElement.GetDouble(DbAttributeInstance.ZDIS);
		private set => DbElement.SetAttribute(DbAttributeInstance.ZDIS, value);
	}

	public string GenericType {
		get => DbElement.GetString(DbAttributeInstance.GTYP);
		set => DbElement.SetAttribute(DbAttributeInstance.GTYP, value);
	}

	public IAddinJointElement? MasterJoint {
		get => this.MasterUda().GetOrNullAfterRepair();
		set => this.MasterUda().Set(value);
	}
	
	public ISectionLike? OwningSection => DbElement.Owner.GetOrNull<ISectionLike>();

	public IEnumerable<IBlueprint> AdditionalBlueprints {
		get => this.AddItemsUda().Get().Select(c => new AvevaBlueprint(c)); // do not get AvevaBlueprint directly because of cycle
		set => this.AddItemsUda().SetOrClear(value.OfType<AvevaBlueprint>().Select(a => a.CatSpec).ToArray());
	}

	public IPLineIdentifier? PLineIdentifier {
		get => PositioningLine?.Identifier;
		set => PositioningLine = OwningSection.PLines[value];
	}

	public IPLine? PositioningLine {
		get {
			// An empty POSL string selects the section's NA line or the wall's InsideTopOfWall.
			// When neither a section nor a wall owns the fitting, the result is null.
			var pLineId = DbElement.GetString(DbAttributeInstance.POSL);
			var identifier = AvevaPLineResolver.Instance.GetPLineIdentifier(pLineId);
			if (OwningSection is not null) {
				return pLineId == "" ? OwningSection?.PLines.NA : OwningSection.PLines[identifier];
			}

			if (Owner is IStructuralWall wall) {
				return pLineId == "" ? wall.InsideTopOfWall : wall.PLines[identifier];
			}

			return null;
		}
		set => DbElement.SetAttribute(DbAttributeInstance.POSL, value is null ? "" : value.Identifier.PLineId);
	}

	public IPosition LocalPosition {
		get => DbElement.GetPosition(DbAttributeInstance.DELP).ToIPosition();
		set => DbElement.SetAttribute(DbAttributeInstance.DELP, value.ToAvevaPosition());
	}

	public override IPPoints PPoints => new FittingPPoints(DbElement);

	protected override void OnSpecificationComponentSet(ICatSpec? value)
	{
		// Keeps GTYP in step with the catalogue component, writing an empty string when the
		// component or its generic type is absent.
		GenericType = value?.GenericTypeOrEmpty ?? "";
	}

	internal double BetaAngle {
		get => DbElement.GetDouble(DbAttributeInstance.BANG);
		// Values above 180 are wrapped into the negative range, so 270 is stored as -90 while 180
		// itself is kept. IsNormalOriented then treats anything within 0.1 of zero as normal.
		set => DbElement.SetAttribute(DbAttributeInstance.BANG, value > 180.0 ? value - 360.0 : value);
	}

	public bool IsNormalOriented => Math.Abs(BetaAngle) < 0.1;

	public void SetNormalOrientation()
		=> BetaAngle = 0;

	public void SetInvertedOrientation()
		=> BetaAngle = 180;

	public bool IsAtStart()
		=> Math.Abs(ZDistance) < 0.0001;

	/// <summary>
	/// The end is the length of the bounded positioning line, checked with the same 0.0001
	/// tolerance as the start.
	/// </summary>
	public bool IsAtEnd()
		=> Math.Abs(ZDistance - PositioningLine.ToBoundedLine().Length) < 0.0001;

	public void ApplyData(IAddinJointElement joint, IAddinFittingData data)
	{
		// Order matters here: the positioning line must be assigned before orientation and
		// SetPosition, since SetPosition projects onto it.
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

		// Clears any earlier local offset in DELP once placement is done.
		LocalPosition = Dravarix.Base.Geometry.Position.Origin;
	}

	public void SetPosition(ConnectionSide side)
	{
		// Start flags are tested first, so a side carrying both a start and an end flag goes to
		// the start. A side with neither is only logged, and the stored distance stays unchanged.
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
		// The point is projected onto the unbounded positioning line, and the Position setter
		// turns it into the stored distance.
		Position = PositioningLine.ToUnboundedLine().NearestPointTo(explicitPosition);
	}
}
