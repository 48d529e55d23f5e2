/*
 * Parameter that derives a filled parameter from one cleaned item or from several.
 */
using System;
using System.Collections.Generic;

namespace Dravarix.Dralavik.Constructor.SingleParts;

internal interface IFillableParameter : IParameter
{
    Func<IParameter, CleanedItemData, IParameter> GetFor { get; }
    Func<IParameter, ICollection<CleanedItemData>, IParameter> GetForMany { get; }
}
