/*
 * Defines one shared brick, reachable only through Default, that sits between any start brick and
 * any end brick and demands the coupling steel connection property.
 */
using System;
using System.Drawing;
using Dravarix.Base.Catalog.Combination;

namespace Dravarix.Base.Catalog.Steelwork.Coupling
{
  using Dravarix.Base.Utils;

  public class CounterCouplingBrick : Brick, IPictured
  {
    public Func<Bitmap> GetPic { get; set; } = () => null;

    private CounterCouplingBrick()
      : base("Defined on other section")
    {
      AddPredecessor(StartBrick.Any);
      Demand(SteelConnectionProperties.Coupling);
      AddSuccessor(EndBrick.Any);
    }

    public static CounterCouplingBrick Default = new CounterCouplingBrick();
  }
}
