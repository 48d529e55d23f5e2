/*
 * Wraps a TUBING element as a rod whose end points are borrowed from its neighbours. The arrive
 * point comes from the hanger head or from the previous member's leave point. The leave point
 * comes from the next member's arrive point or from the hanger tail.
 */
using System;
namespace Dravarix.Core.Elements.Design;

using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.PPoint;

using AvDbAttributeInstance = Aveva.Core.Database.DbAttributeInstance;
using AvDbElement = Aveva.Core.Database.DbElement;
using AvDbElementTypeInstance = Aveva.Core.Database.DbElementTypeInstance;

#region Code.Concept

#endregion

#region Code.Remarks

#endregion

#region Code.Description

#endregion

/// <summary>
///   Represents the AVEVA element <c>TUBING</c>.
/// </summary>
internal class Rod : HangerMember, IRod
{
    internal Rod(AvDbElement element) : base(element, AvDbElementTypeInstance.TUBING) { }

    #region IRod Members

    public double Length => this.DbElement.GetDouble(AvDbAttributeInstance.ITLE);

    /// <summary>
    /// Direction runs from the arrive position to the leave position, so it follows the
    /// neighbouring points rather than any attribute of the rod.
    /// </summary>
    public IDirection Direction => new Direction(this.ArrivePoint.Position, this.LeavePoint.Position);

    #endregion

    /// <summary>
    /// The leave rod spec is the rod's own catalogue spec, for both read and write.
    /// </summary>
    public override ICatSpec LeaveRodCatSpec
    {
        get => this.CatSpec;
        set => this.CatSpec = value;
    }

    protected override int ArrivePointNumber
    {
        get => this.ArrivePoint.Number;
        // Point numbers are taken from the borrowed points, so setting them throws
        // NotSupportedException.
        set => throw new NotSupportedException();
    }

    protected override int LeavePointNumber
    {
        get => this.LeavePoint.Number;
        set => throw new NotSupportedException();
    }

    public override IPPoint ArrivePoint =>
        this.StartsAtHead
            ? new TubingPPoint(this.Owner.Head)
            : new TubingPPoint(((IRoutedElement) this.PreviousOrNull).LeavePoint);

    public override IPPoint LeavePoint =>
        this.NextOrNull is { } next
            ? new TubingPPoint(((IRoutedElement) next).ArrivePoint)
            : new TubingPPoint(this.Owner.Tail);

    /// <summary>
    /// The rod starts at the head exactly when the element found through RefNo is of type HANGER.
    /// </summary>
    private bool StartsAtHead => this.Caster.GetElementType().Equals(AvDbElementTypeInstance.HANGER);

    private AvDbElement Caster => AvDbElement.GetElement(this.RefNo);

    IRodCaster IRod.Caster => AvevaElementFactory.GetOrNull<IRodCaster>(this.Caster);
}
