/*
 * Holds an ordered row of bricks in an array fixed at construction and tests whether it is
 * complete. Extending a row always makes a new row with one brick added in front or behind, so
 * rows shared between branches never change. The row factory is set up with a seed function and
 * two extension functions and produces the seed rows and, for any row, one extended row per
 * predecessor of its first brick or per successor of its last brick. The copier only wraps a
 * package copy delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.Combination
{
    public class BrickRow : IBrickRow
    {
        public BrickRow(IBrick brick)
        {
            Bricks = new[] { brick };
        }

        public BrickRow(IEnumerable<IBrick> bricks)
        {
            Bricks = bricks.ToArray();
        }

        /// <summary>
        /// Makes a new array with the predecessor first; the given row is left as it was.
        /// </summary>
        public BrickRow(IBrick predecessor, BrickRow rowWithoutStart)
        {
            Bricks = Enumerable.Repeat(predecessor, 1).Concat(rowWithoutStart.Bricks).ToArray();
        }

        public BrickRow(BrickRow rowWithoutEnd, IBrick successor)
        {
            Bricks = rowWithoutEnd.Bricks.Concat(Enumerable.Repeat(successor, 1)).ToArray();
        }

        public IBrick[] Bricks { get; }

        internal static BrickRow ExtendTowardsStartFunc(IBrick predecessor, BrickRow brickRow)
        {
            return new BrickRow(predecessor, brickRow);
        }

        internal static BrickRow ExtendTowardsEndFunc(BrickRow brickRow, IBrick successor)
        {
            return new BrickRow(brickRow, successor);
        }

        /// <summary>
        /// An empty row has neither a start nor an end, since FirstOrDefault and LastOrDefault then
        /// give null.
        /// </summary>
        public virtual bool HasStart() => Bricks.FirstOrDefault() is StartBrick;

        public virtual bool HasEnd() => Bricks.LastOrDefault() is EndBrick;
    }

    public class BrickRowCopier : IBrickRowCopier
    {
        public BrickRowCopier(Func<IPackage, IPackage> copy)
        {
            Copy = copy;
        }

        public Func<IPackage, IPackage> Copy { get; }
    }

    public class BrickRowFactory<TBrickSource, TBrickRow> : IBrickRowFactory<TBrickRow>
        where TBrickRow : IBrickRow
    {
        private readonly IEnumerable<TBrickSource> _brickSources;
        private readonly Func<TBrickSource, IEnumerable<TBrickRow>> _brickRowStubsFactoryFunc;
        private readonly Func<IBrick, TBrickRow, TBrickRow> _extendTowardsStartFunc;
        private readonly Func<TBrickRow, IBrick, TBrickRow> _extendTowardsEndFunc;

        public BrickRowFactory(IEnumerable<TBrickSource> brickSources,
            Func<TBrickSource, IEnumerable<TBrickRow>> brickRowStubsFactoryFunc,
            Func<IBrick, TBrickRow, TBrickRow> extendTowardsStartFunc,
            Func<TBrickRow, IBrick, TBrickRow> extendTowardsEndFunc)
        {
            _brickSources = brickSources;
            _brickRowStubsFactoryFunc = brickRowStubsFactoryFunc;
            _extendTowardsStartFunc = extendTowardsStartFunc;
            _extendTowardsEndFunc = extendTowardsEndFunc;
        }

        /// <summary>
        /// Expands each brick source into zero or more seed rows and yields them in source order.
        /// </summary>
        public IEnumerable<TBrickRow> GetBrickRowStubs()
        {
            foreach (var brickSource in _brickSources)
                foreach (var brickRowStub in _brickRowStubsFactoryFunc(brickSource))
                    yield return brickRowStub;
        }

        /// <summary>
        /// Yields one row per predecessor of the first brick, for example two rows for a brick with
        /// two predecessors; an empty row, or a first brick with no predecessors, yields nothing,
        /// and the combiner then drops that row.
        /// </summary>
        public IEnumerable<TBrickRow> GetStartwiseExtendedRows(TBrickRow row)
        {
            var brick = row.Bricks.FirstOrDefault();
            if (brick == null) yield break;
            foreach (var pre in brick.Predecessors)
                yield return _extendTowardsStartFunc(pre, row);
        }

        /// <summary>
        /// Same as the start-wise case, but uses the successors of the last brick and appends each
        /// successor behind the row.
        /// </summary>
        public IEnumerable<TBrickRow> GetEndwiseExtendedRows(TBrickRow row)
        {
            var brick = row.Bricks.LastOrDefault();
            if (brick == null) yield break;
            foreach (var suc in brick.Successors)
                yield return _extendTowardsEndFunc(row, suc);
        }
    }
}
