/*
 * Defines lonely weld bricks, each followed by the regular flat steel end brick, and a factory
 * that makes one brick per outer position. Every weld brick adds its data to a shared static set
 * on construction, so creating bricks is also how data gets registered for welding. GetAllOuter
 * can tie each brick to the matching side of an attached profile. GetMirroredAllOuter builds each
 * of the four positions once from the data and once from the mirror data.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Steelwork.Regular
{
  public class WeldBrick : RegularSteelBrick
  {
    public WeldBrick(IBaseData data, IFamily family, Positioning positioning) : base(data, AddIdentifier(data, family, positioning), BrickType.Lonely, positioning)
    {
      WeldBrickFactory.RegisterForWelding(data);
      AddSuccessor(SteelEndBricks.RegularFlatSteel);
    }

    private static IIdentifier AddIdentifier(IBaseData data, IFamily family, Positioning positioning)
    {
      // A null shortcut becomes an empty id extension.
      return data.AddIdentifier(family, positioning.GetShortcut() ?? "", data.Caption + " (" + positioning.GetCaption() + ")");
    }
  }

  public static class WeldBrickFactory
  {
    public static TypedTuple<WeldBrick> GetAllOuter(IBaseData data, IFamily family, ProfileSideProperty attachedSideProperty = null)
    {
      var top = new WeldBrick(data, family, Positioning.Top);
      var bottom = new WeldBrick(data, family, Positioning.Bottom);
      var a = new WeldBrick(data, family, Positioning.FirstSide);
      var b = new WeldBrick(data, family, Positioning.SecondSide);

      // Without an attached side property the four bricks carry no side demand.
      if (attachedSideProperty != null)
      {
        top.Demand(attachedSideProperty.OnAttachedAtTop);
        bottom.Demand(attachedSideProperty.OnAttachedAtBottom);
        a.Demand(attachedSideProperty.OnAttachedAtFirstSide);
        b.Demand(attachedSideProperty.OnAttachedAtSecondSide);
      }

      return new TypedTuple<WeldBrick>(top, bottom, a, b);
    }

    /// <summary>
    /// The two data objects are both registered for welding here, since each brick constructor
    /// registers its own data; no side demands are added.
    /// </summary>
    public static TypedTuple<WeldBrick> GetMirroredAllOuter(IBaseData data, IBaseData mirrorData, IFamily family)
    {
      var top = new WeldBrick(data, family, Positioning.Top);
      var topFromMirror = new WeldBrick(mirrorData, family, Positioning.Top);
      var bottomFromMirror = new WeldBrick(mirrorData, family, Positioning.Bottom);
      var bottom = new WeldBrick(data, family, Positioning.Bottom);
      var a = new WeldBrick(data, family, Positioning.FirstSide);
      var b = new WeldBrick(mirrorData, family, Positioning.FirstSide);
      var c = new WeldBrick(mirrorData, family, Positioning.SecondSide);
      var d = new WeldBrick(data, family, Positioning.SecondSide);

      return new TypedTuple<WeldBrick>(top, topFromMirror, bottomFromMirror, bottom, a, b, c, d);
    }

    /// <summary>
    /// Returns its argument so registration can be chained; a data object equal to one already in
    /// the set is not stored again.
    /// </summary>
    public static T RegisterForWelding<T>(this T dat) where T : IBaseData
    {
      WeldingDatas.Add(dat);
      return dat;
    }

    public static HashSet<IBaseData> WeldingDatas { get; } = new HashSet<IBaseData>();
  }
}
