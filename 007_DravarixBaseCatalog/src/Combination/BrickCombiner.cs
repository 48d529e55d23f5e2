/*
 * Builds every complete row of bricks that runs from a start brick to an end brick and turns each
 * row into a package. Seed rows come from a row factory, are first extended towards the start
 * through predecessor links, and the results are then extended towards the end through successor
 * links. Each extension step makes one new row per neighbouring brick, so a brick with several
 * predecessors or successors multiplies the rows. The pipeline is lazy: nothing is combined until
 * the returned packages are enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Pipework.AssemblyKits;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using App = Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Combination
{
    public static class BrickCombiner
    {
        private static string ToStringRepresentation<TBrickRow>(this TBrickRow brickRow)
            where TBrickRow : IBrickRow
        {
            return string.Join(" => ", brickRow.Bricks.Select(b => $"{b.Caption} ({b.GetType().Name})").ToArray());
        }

        /// <summary>
        /// Keeps a work list of incomplete rows: a row already beginning with a start brick is
        /// yielded as is, otherwise each of its predecessor-extended rows is yielded if complete or
        /// put back on the list. Example: stub [B] where B has predecessors A (a start brick) and
        /// C, and C has predecessor S (a start brick), yields [A, B] and queues [C, B], which later
        /// yields [S, C, B]. The predecessor links must reach a start brick, or the list never
        /// empties.
        /// </summary>
        private static IEnumerable<TBrickRow> ExtendStubsToStart<TBrickRow>(IBrickRowFactory<TBrickRow> brickRowFactory, IEnumerable<TBrickRow> rows)
            where TBrickRow : IBrickRow
        {
            var rowsWithoutStart = new List<TBrickRow>(rows);
            while (rowsWithoutStart.Count > 0)
            {
                var row = rowsWithoutStart.Pop();
                if (row.HasStart())
                {
                    yield return row;
                }
                else
                {
                    var newRows = brickRowFactory.GetStartwiseExtendedRows(row).ToList();
                    // A row whose first brick has no predecessors can never be completed; it is
                    // dropped here and only logged.
                    if (!newRows.Any())
                    {
                        App.DravarixLog.Debug("Brick row without start brick: " + row.ToStringRepresentation());
                    }

                    // Incomplete rows go in at the front of the work list, in the order the
                    // factory produced them.
                    var i = 0;
                    foreach (var newRow in newRows)
                    {
                        if (newRow.HasStart()) yield return newRow;
                        else rowsWithoutStart.Insert(i++, newRow);
                    }
                }
            }
        }

        /// <summary>
        /// Same work-list scheme as the start-wise extension, but follows successor links until
        /// each row's last brick is an end brick. It copies its input into a list, so the
        /// start-wise step is fully enumerated here first.
        /// </summary>
        private static IEnumerable<TBrickRow> ExtendStubsToEnd<TBrickRow>(IBrickRowFactory<TBrickRow> brickRowFactory, IEnumerable<TBrickRow> rows)
            where TBrickRow : IBrickRow
        {
            var rowsWithoutEnd = new List<TBrickRow>(rows);
            while (rowsWithoutEnd.Any())
            {
                var row = rowsWithoutEnd.Pop();
                if (row.HasEnd())
                {
                    yield return row;
                }
                else
                {
                    var newRows = brickRowFactory.GetEndwiseExtendedRows(row).ToList();
                    if (!newRows.Any())
                    {
                        // Rows holding a pipe clamp whose id ends in "D" are dropped without a
                        // debug message; every other dropped row is logged with its bricks and
                        // data ids.
                        if (!row.Bricks.OfType<PipeClampBrick>().Any(d => d.Data.DravarixId.EndsWith("D"))) // Because of special requirements
                            App.DravarixLog.Debug("Brick row without end brick: " + row.ToStringRepresentation() + " – " + string.Join(" + ", row.Bricks.OfType<IDataBrick>().Select(d => d.Data.DravarixId).ToArray()));
                    }

                    var i = 0;
                    foreach (var newRow in newRows)
                    {
                        if (newRow.HasEnd()) yield return newRow;
                        else rowsWithoutEnd.Insert(i++, newRow);
                    }
                }
            }
        }

        /// <summary>
        /// Seeds one single-brick row per main brick and extends rows by putting the new brick in
        /// front of or behind the existing bricks; each finished row is handed to the package
        /// factory as its brick array.
        /// </summary>
        public static IEnumerable<IPackage> GetFor(IEnumerable<IBrick> mainBricks, SimplePackageFactory simplePackageFactory)
        {
            var brickRowFactory = new BrickRowFactory<IBrick, BrickRow>(mainBricks,
                brick => Enumerable.Repeat(new BrickRow(brick), 1),
                (predecessor, brickRow) => new BrickRow(
                    predecessor, brickRow),
                (brickRow, successor) => new BrickRow(brickRow, successor));
            var packageFactory = new PackageFactory<BrickRow>(row => simplePackageFactory.CreatePackage(row.Bricks));
            return GetFor(brickRowFactory, packageFactory);
        }

        public static IEnumerable<IPackage> GetFor<TBrickRow>(IBrickRowFactory<TBrickRow> brickRowFactory, IPackageFactory<TBrickRow> packageFactory)
            where TBrickRow : IBrickRow
        {
            // 1. Create rows without start of inital rows (bricks without predecessors)
            IEnumerable<TBrickRow> rowStubs = brickRowFactory.GetBrickRowStubs();

            // 2. Repair rows until every row has start and end (every row must have a start and end)
            rowStubs = ExtendStubsToStart(brickRowFactory, rowStubs);

            rowStubs = ExtendStubsToEnd(brickRowFactory, rowStubs);

            // 3. Create complete chains

            foreach (var brickRowStub in rowStubs)
                yield return packageFactory.CreatePackage(brickRowStub);
        }

        /// <summary>
        /// Unlike GetFor, this runs eagerly: every package in every set is copied in order, with
        /// duplicates kept, and no sets gives an empty list.
        /// </summary>
        public static IEnumerable<IPackage> MergeAndCopy(IBrickRowCopier copier, params IEnumerable<IPackage>[] brickRowSets)
        {
            IList<IPackage> resultList = new List<IPackage>();
            foreach (var rowSet in brickRowSets)
                foreach (var row in rowSet)
                {
                    resultList.Add(copier.Copy(row));
                }
            return resultList;
        }
    }
}
