/*
 * Indexes an element's points by number and enumerates them in the order of its PPLS integer list.
 * Point objects are created through the overridable indexer, so subclasses choose the point type.
 */
using Aveva.Core.Database;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Elements.PPoint
{
	internal class PPoints : IPPoints
	{
		public PPoints(DbElement owner)
		{
			Owner = owner;
		}
		protected DbElement Owner { get; }

		public bool Contains(int number)
		{
			int[] numbers = new int[0];
			// Returns false when PPLS has no valid value, rather than throwing.
			return Owner.GetValidIntegerArray(DbAttributeInstance.PPLS, ref numbers) && numbers.Contains(number);
		}


		public IEnumerator<IPPoint> GetEnumerator()
		{
			return Owner.GetIntegerArray(DbAttributeInstance.PPLS).Select(number => this[number]).GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
		public virtual IPPoint this[int number] => new PPoint(Owner, number);
	}
}
