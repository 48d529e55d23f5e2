/*
 * A numeric parameter with a caption, a kind, a value and a range. CloneWith takes a new value and
 * optional new bounds, and the enum lists the parameter kinds.
 */
using System;


namespace Dravarix.Dralavik.Constructor.SingleParts
{
	public interface IParameter
	{
		string Caption { get; }
		ParameterType Type { get; }
		double Value { get; }
		double Min { get; }
		double Max { get; }

		IParameter CloneWith(double value, double? min = null, double? max = null);
	}
	public enum ParameterType
	{
		Pseudo,
		E,
		Length,
		Width,
		UseExtension,
		InvertE,
		Ori,
		OriBottom,
		Rot90,
		No
	}
}
