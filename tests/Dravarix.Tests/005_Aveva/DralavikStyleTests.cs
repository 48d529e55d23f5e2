using Aveva.Core.Database;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Draft;
using Dravarix.Dralavik.Common;
using Dravarix.Tests.Core;
using Stubs.Aveva;
using Xunit;

namespace Dravarix.Tests.DralavikAveva
{
    public class DralavikStyleTests
    {
        /// <summary>
        ///     A parts list drawn as a sheet note in the Dralavik style: its text in the parts list's colour (51) and
        ///     font size (2.5 mm), its table's column and row lines in the border colour (22), as the drawing keeps them.
        /// </summary>
        [Fact]
        public void APartsListNoteTakesTheDralavikColoursAndSizes()
        {
            CoreProject.OpenWithZone("dravarix-lis-style");
            var draft = HostProject.AddDatabase(7003, DbType.DRAFT, "LIS/DRAFT");
            var sheet = HostProject.Create(HostProject.Create(HostProject.Create(HostProject.Create(draft, DbElementTypeInstance.DEPT),
                DbElementTypeInstance.REGISTRY), DbElementTypeInstance.DRWG), DbElementTypeInstance.SHEET);
            var note = Assert.IsAssignableFrom<INoteLike>(AvevaElementFactory.GetOrNull(HostProject.Create(sheet, DbElementTypeInstance.NOTE, "/PARTSLIST")));

            note.DefaultTextColor = DralavikColors.PartslistText;
            note.DefaultCharacterHeight = DralavikSizes.PartslistFont;
            var table = note.CreateTable();
            table.ColumnLineColor = table.RowLineColor = DralavikColors.PartslistBorder;

            var noteElement = DbElement.GetElement("/PARTSLIST");
            var tableElement = noteElement.FirstMember();
            Assert.Equal(new[] { 51, 22, 22 }, new[] { noteElement.GetInteger(DbAttributeInstance.TXCOLO),
                tableElement.GetInteger(DbAttributeInstance.COLCOL), tableElement.GetInteger(DbAttributeInstance.ROWCOL) });
            Assert.Equal(2.5, noteElement.GetDouble(DbAttributeInstance.CHEI));
        }
    }
}
