/*
 * Creates a lonely steel brick at the bottom position that remembers whether it is normally
 * oriented. The orientation picks both the id suffix and the caption, and the build step copies it
 * into the provider's result. A factory returns the two orientations of one data object as a pair
 * of bricks that both demand the cross connection.
 */
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Steelwork.Passing
{
  public class OrientablePassingSteelBrick : BuildableSteelBrick, IOrientablePassingSteelBrick
  {
    /// <summary>
    /// For example, the inverted brick with a null data caption and family caption "Strut" gets the
    /// suffix "_A" and the caption "Strut (to start)".
    /// </summary>
    public OrientablePassingSteelBrick(IBaseData data, IFamily family, bool isNormalOriented) : base(data, data.AddIdentifier(family, isNormalOriented ? "_E" : "_A", (data.Caption ?? family.Caption) + " (to " + (isNormalOriented ? "end" : "start") + ")"), BrickType.Lonely, Positioning.Bottom)
    {
      IsNormalOriented = isNormalOriented;
      IdentificationRegistry.Register<OrientablePassingSteelBrick>(data.Blueprint, this);
      Build = (context) =>
      {
        var result = SteelworkDataProvider.Instance.GetData(context, this);
        result.NormalOrientation = IsNormalOriented;
        return result;
      };
      
      // Only the inverted brick provides the inverted state; the normal one provides nothing extra
      // here.
      if (!IsNormalOriented)
      {
        ProvidedStates.Add(CrossProperties.IsInverted);
      }
    }
    public bool IsNormalOriented { get; }
  }

  public class OrientableSteelBrickFactory
  {
    public static TypedTuple<OrientablePassingSteelBrick> GetCrossLonelys(IBaseData data, IFamily family)
    {
      var oneE = new OrientablePassingSteelBrick(data, family, true);
      var oneA = new OrientablePassingSteelBrick(data, family, false);

      var result = new TypedTuple<OrientablePassingSteelBrick>(oneE, oneA);
      // The cross demand is added by the factory, not the constructor, so bricks created directly
      // lack it.
      foreach (var performer in result)
      {
        performer.Demand(SteelConnectionProperties.Cross);
      }

      return result;
    }
  }
}
