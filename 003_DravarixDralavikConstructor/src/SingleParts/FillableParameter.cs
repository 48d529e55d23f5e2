/*
 * Attaches to a parameter the callbacks that produce a filled copy of it, either for one catalog
 * item or for a group.
 */
using System;
using System.Collections.Generic;

namespace Dravarix.Dralavik.Constructor.SingleParts
{
  internal class FillableParameter : Parameter, IFillableParameter
  {
    /// <summary>
    /// Value, Min and Max stay at 0. getForMany is optional and stays null when it is omitted.
    /// </summary>
    public FillableParameter(string caption, ParameterType type,
      Func<IParameter, CleanedItemData, IParameter> getFor,
      Func<IParameter, ICollection<CleanedItemData>, IParameter> getForMany = null)
      : base(caption, type)
    {
      this.GetFor = getFor;
      this.GetForMany = getForMany;
    }

    public Func<IParameter, CleanedItemData, IParameter> GetFor { get; }

    public Func<IParameter, ICollection<CleanedItemData>, IParameter> GetForMany { get; }
  }
}
