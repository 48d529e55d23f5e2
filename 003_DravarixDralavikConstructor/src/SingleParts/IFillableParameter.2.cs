using System;

namespace Dravarix.Dralavik.Constructor.SingleParts
{
	/// <summary>
	/// Defines a parameter, that can be filled automatically during construction process.
	/// </summary>
	interface IFillableParameter : IParameter
	{
		Func<IParameter, CleanedItemData, IParameter> GetFor { get; }
		Func<IParameter, System.Collections.Generic.ICollection<CleanedItemData>, IParameter> GetForMany { get; }
	}
}
