/*
 * Names the six box faces, the three positive sides before the three negative ones.
 */
namespace Dravarix.Core.Elements.Design
{
	internal enum BoxSide
	{
		PositiveX,
		PositiveY,
		PositiveZ,
		NegativeX,
		NegativeY,
		NegativeZ
	}
}
