/*
 * Enumerates every complete brick chain reachable from a set of start bricks by following
 * successor links. A factory creates and extends chains of a given type, and finished chains can
 * be copied into another chain type.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Core.Arrangement.Identification;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Arrangement.Combinatorics
{
	public static class BrickCombiner
	{
		public static IEnumerable<T> GetFor<T>(IEnumerable<IBrick> startBricks, IBrickRowFactory<T> brickRowFactory)
			where T : IBrickChain
		{
			IList<T> result = new List<T>();
			IList<T> stack = new List<T>(startBricks.Select(s => brickRowFactory.GetBrickRowStub(s)));

			// Each chain taken from the work list is extended once per successor of its last
			// brick. Complete results are finished and kept, others go back on the list, and a
			// chain whose last brick has no successors is dropped. Start stubs themselves are
			// never tested for completeness.
			while (stack.Count > 0)
			{
				var currentBrickRow = stack.Pop();
				foreach (T extended in brickRowFactory.GetExtendedRows(currentBrickRow))
				{
					if (extended.IsComplete())
					{
						extended.Finish();
						result.Add(extended);
					}
					else
					{
						stack.Add(extended);
					}
				}
			}

			return result;
		}

		public static IEnumerable<TU> MergeAndCopy<T, TU>(IBrickRowCopier<T, TU> copier, params IEnumerable<T>[] brickRowSets)	
			where T : IBrickChain
			where TU : IBrickChain
		{
			IList<TU> result = new List<TU>();
			foreach (var chains in brickRowSets)
				foreach (var unfinished in chains)
				{
					result.Add(copier.Copy(unfinished));
				}
			return result;
		}
	}

	public class BrickRowFactory<T> : IBrickRowFactory<T>
		where T : IBrickChain
	{
		private System.Func<IBrick, T> GetStub { get; }
		private System.Func<IBrickChain, IBrick, T> Extend { get; }

		public BrickRowFactory(System.Func<IBrick, T> getStub, System.Func<IBrickChain, IBrick, T> extend)
		{
			GetStub = getStub;
			Extend = extend;
		}

		public T GetBrickRowStub(IBrick brick)
		{
			return GetStub(brick);
		}

		public IEnumerable<T> GetExtendedRows(IBrickChain unfinishedChain)
		{
			// Last throws on a chain with no bricks.
			return unfinishedChain.Bricks.Last().Successors.Select(s => Extend(unfinishedChain, s));
		}
	}

	public class BrickRowCopier<T, TU> : IBrickRowCopier<T, TU>
		where T : IBrickChain
		where TU : IBrickChain
	{
		public System.Func<T, TU> Copy { get; }

		public BrickRowCopier(System.Func<T, TU> copy)
		{
			Copy = copy;
		}
	}
}
