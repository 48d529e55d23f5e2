/*
 * Checks how a support's revisions are stored and read back through its revision container,
 * against a host project whose dictionary database holds the five revision UDAs. The test writes
 * two revision texts out of number order plus one text with another purpose. It then expects only
 * the two revisions back, ordered by number, with one date formatted and one marked invalid, and
 * the latest shortcut taken from the highest number.
 */
using System.Linq;
using Aveva.Core.Database;
using Dravarix.Core.Construction.Revision;
using Dravarix.Core.Elements;
using Dravarix.Core.Hierarchy;
using Stubs.Aveva;
using Xunit;

namespace Dravarix.Tests.Construction
{
    public class RevisionTests
    {
        /// <summary>
        ///     A support's revisions are texts of purpose REVI in its revision container; each keeps its number, shortcut,
        ///     date, planner and description in the revision UDAs, and they are read back in the order of their numbers.
        /// </summary>
        [Fact]
        public void RevisionsAreWrittenToTheirUdasAndReadBackInTheOrderOfTheirNumbers() => ConstructionProject.KeepPlatformResources(() =>
        {
            var zone = ConstructionProject.StartWithZone("dravarix-revision-tests");
            var dictionary = HostProject.AddDatabase(12, DbType.LEXI, "TEAM/LEXI");
            var udas = RevisionUdas.Instance;
            foreach (var uda in new[] { udas.Number, udas.Shortcut, udas.Date, udas.Planner, udas.Description })
            {
                // Each revision UDA needs both a UDA element in the dictionary and an attribute
                // definition before any value can be set on a text.
                HostProject.Create(dictionary, DbElementTypeInstance.UDA, uda.Path);
                HostProject.DefineAttribute(uda.Code);
            }
            var support = SupportFinder.GetSupportOrNull(AvevaElementFactory.GetOrNull(HostProject.Create(zone, DbElementTypeInstance.SUPPORT, "/RevSupport")));
            var revisions = (ITextContainer)support.CreateRevisions();

            // Number 2 is written before number 1, so ordering by creation would give B then A
            // instead of A then B.
            foreach (var (number, shortcut, date) in new[] { (2, "B", "20261218093000"), (1, "A", "no date") })
            {
                var text = revisions.CreateText();
                text.SetRevisionPurpose();
                // The object is not kept; its setters write each value into the text's UDAs.
                new AvevaDesignRevision(text) { Number = number, Shortcut = shortcut, Date = date, Planner = "ada", Description = "Rev " + shortcut };
            }
            // This text has another purpose, so it must be left out of the revisions read back.
            revisions.CreateText().Purpose = "NOTE";

            var found = support.GetOrderedRevisions().ToList();
            Assert.Equal(new[] { "A", "B" }, found.Select(r => r.Shortcut));
            // A string that does not parse reads back as Invalid Date, and a well-formed timestamp
            // reads back as day, short month and year.
            Assert.Equal(new[] { "Invalid Date", "18 Dec 2026" }, found.Select(r => r.Date));
            Assert.Equal(new[] { "Rev A", "Rev B" }, found.Select(r => r.Description));
            Assert.Equal("ada", found[1].Planner);
            // The latest shortcut belongs to the highest number, which is 2, so it is B.
            Assert.Equal("B", support.GetLatestRevisionShortcutOrNull());
        });
    }
}
