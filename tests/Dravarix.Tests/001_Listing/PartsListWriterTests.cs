/*
 * Runs one small selection through each output of the parts list: the report panel's to-file
 * button writing CSV, the on-screen grid, a direct CSV writer, a hashtable writer, the PML MTO
 * call, an Excel workbook and a draft sheet note. Selection builds the shared input, three rows of
 * which two are identical, so the tabulated outputs show them as one row of quantity 2, while the
 * MTO call returns each row on its own. Write drives a config's file tables through one writer and
 * disposes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Utils.App;
using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Draft;
using Dravarix.Core.Listing;
using Dravarix.Core.Listing.Reading;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Core.Listing.Tabulation;
using Dravarix.Core.Listing.UserInterface;
using Dravarix.Core.Listing.Writing;
using Dravarix.Core.Interop.WindowsForms.ElementsList;
using Dravarix.Tests.Core;
using Stubs.DravarixPml;
using Stubs.Aveva;
using Xunit;

namespace Dravarix.Tests.Listing
{
    /// <summary>
    ///     A parts list of several items through the report's tables and writers. The test plays the caller
    ///     that completes ReportConfig.GetDatas with the rows of its selection.
    /// </summary>
    public class PartsListWriterTests
    {
        /// <summary>
        /// Its Code shows in the file header as "Project Code: P01"; internal so
        /// DescriptionAndCollectorTests can set it too.
        /// </summary>
        internal class Project : IDravarixProject
        {
            public string Code => "P01";
            public string Name => "Plant";
            public string Description => "";
            public string Caption => "Plant (P01)";
        }

        /// <summary>
        /// A fixed row: Pipework source, Detail type, no part description, atta or length, and
        /// empty labels; the null Length is what leaves Cut Length empty in the CSV, Excel and
        /// draft outputs.
        /// </summary>
        private class Row : IData
        {
            public Row(IAddinElement element, string support, string itemNumber, string description, double weight)
            {
                Element = element;
                SupportName = support;
                ItemNumber = itemNumber;
                Description = description;
                Weight = weight;
            }

            public IAddinElement Element { get; }
            public IPartDescription PartDescriptionOrNull => null;
            public Source Source => Source.Pipework;
            public IAddinAttaElement Atta => null;
            public string SupportName { get; }
            public DataType Type => DataType.Detail;
            public string ItemNumber { get; }
            public double? Length => null;
            public double? Weight { get; }
            public string Description { get; }
            public IDictionary<Table, string> Labels { get; } = new Dictionary<Table, string>();
        }

        /// <summary>
        /// Hands every table and writer exactly Datas in place of a selection's rows; Datas
        /// defaults to empty, not null.
        /// </summary>
        private class Config : ReportConfig
        {
            public IData[] Datas { get; set; } = new IData[0];

            public override ICollection<IData> GetDatas() => Datas;
        }

        /// <summary>
        /// Exists to reach GetMto from the test; names fill keys 1 and 2 as doubles, so Get needs
        /// at least two names.
        /// </summary>
        private class Mto : PmlMto
        {
            public static Hashtable Get(IReportConfig config, params string[] names) =>
                GetMto(config, "English", new Hashtable { [1d] = names[0], [2d] = names[1] });
        }

        /// <summary>
        /// Sets the project first, then opens a zone whose element is every row's Element; the two
        /// SH-100 rows are identical so tabulation counts them as quantity 2 with a single weight
        /// of 2.5.
        /// </summary>
        private static Config Selection()
        {
            AddinConfiguration.Project = new Project();
            var zone = AvevaElementFactory.GetOrNull(Core.CoreProject.OpenWithZone("dravarix-listing-tests"));
            return new Config
            {
                Language = DravarixLanguage.English,
                Datas = new IData[]
                {
                    new Row(zone, "S-1", "SH-100", "Clamp", 2.5),
                    new Row(zone, "S-1", "SH-100", "Clamp", 2.5),
                    new Row(zone, "S-1", "SH-200", "Shoe", 4),
                }
            };
        }

        /// <summary>
        /// Each file table gets all the rows through the same writer; the CSV and Excel tests read
        /// the file only after this returns, by which time the writer is disposed.
        /// </summary>
        private static void Write(ReportConfig config, IWriter writer)
        {
            using (writer)
                foreach (var table in config.GetTablesForFile())
                    table.Write(writer, config.GetDatas(), config);
        }

        /// <summary>A report panel as its subclasses make it: the caller's config and the base controls.</summary>
        private class Report : ReportBaseControl
        {
            /// <summary>
            /// Public so the test can fill the path and click; both go to InitializeBaseControls.
            /// </summary>
            public readonly Button ToFile = new Button();
            public readonly TextBox FileName = new TextBox();

            public Report(ReportConfig config)
            {
                Config = config;
                InitializeBaseControls(new ElementsWithTypeList(), ToFile, new Button(), FileName, new Button(), null, null, null);
                // Adding them puts them on the shown form; PerformClick does nothing for a button
                // that cannot be selected.
                Controls.AddRange(new Control[] { ToFile, FileName });
            }
        }

        [Fact]
        public void APartsListIsWrittenToCsvByTheReportToFileButton()
        {
            // The elements list's icons come from the host's resource manager, which asks the add-in's PML package for the module.
            var lines = CoreProject.WithPmlPackage("dravarix-listing-report", () =>
            {
                var config = Selection();
                DravarixPmlPackage.Install("lis", "3.0");
                // The zone is added to the config's elements before the button is pressed, as a
                // selection would be.
                config.AddElements(new[] { config.Datas[0].Element });
                var file = Path.Combine(Path.GetTempPath(), "dravarix-listing-" + Process.GetCurrentProcess().Id + ".csv");
                using (var form = new Form())
                using (var report = new Report(config))
                {
                    form.Controls.Add(report);
                    // The form is shown first, as a button is selectable only when its parents are
                    // visible.
                    form.Show();
                    report.FileName.Text = file;
                    report.ToFile.PerformClick();
                }

                return File.ReadAllLines(file);
            });

            // The first line tells Excel the separator; the project's code appears among the
            // header lines above the table.
            Assert.Equal("sep=;", lines[0]);
            Assert.Contains("Project Code: P01", lines);
            // Worked example: the two SH-100 rows become one with Qty 2 and weight 2.5; Cut Length
            // is empty because Length is null.
            Assert.Equal(new[]
            {
                "Support Structure;Item Number;Qty;Description;Cut Length [mm];Weight [kg]",
                "S-1;SH-100;2;Clamp;;2.5",
                "S-1;SH-200;1;Shoe;;4",
            }, lines.Skip(lines.Length - 3));
        }

        [Fact]
        public void ThePartsListIsShownOnScreen()
        {
            var config = Selection();
            using (var form = new ScreenReportForm(new DravarixUserControl()))
            {
                form.Populate(config.GetDatas(), config, config.GetTableForScreen());
                form.Show();
                // Row 1 is SH-200 since the two SH-100 rows were merged into row 0; the quantity
                // is compared as the formatted string "1".
                var grid = form.Controls.OfType<ReportGridView>().Single();

                Assert.Equal("Support Structure", grid.Columns[0].HeaderText);
                Assert.Equal(new object[] { "S-1", "SH-200", "1", "Shoe" }, Enumerable.Range(0, 4).Select(c => grid.Rows[1].Cells[c].FormattedValue));
            }
        }

        [Fact]
        public void AnEmptySelectionWritesTheHeaderAlone()
        {
            var config = Selection();
            // Clearing Datas after Selection keeps the project set but gives the tables no rows.
            config.Datas = new IData[0];
            var file = Path.Combine(Path.GetTempPath(), "dravarix-listing-empty-" + Process.GetCurrentProcess().Id + ".csv");
            Write(config, new CsvWriter(file, config));

            // The column header is the last line, so nothing follows it when there are no rows.
            Assert.Equal("Support Structure;Item Number;Qty;Description;Cut Length [mm];Weight [kg]", File.ReadAllLines(file).Last());
        }

        [Fact]
        public void AnEnumeratedListIsWrittenToHashtablesWithItsLabels()
        {
            var config = Selection();
            // A numbered, totalized table with no grouping: the columns are the running number,
            // item number and quantity.
            var table = new Table("TABLE TOTALIZED LONGNAME", "TABLE TOTALIZED SHORTNAME", DataSplitter.NoGroup, SubtableCreator.GetTotalized)
            {
                Columns = new[] { ColumnProvider.NumbersEnumerator, ColumnProvider.ItemNumber, ColumnProvider.Quantity }
            };
            var writer = new HashtableWriter(config);
            table.Write(writer, config.GetDatas(), config);

            // Records are keyed by doubles: 1 is the header, 2 the SH-100 row, 3 the SH-200 row;
            // inside a record key 2 is the second column, so header[2d] is "Item Number" and
            // second[3d] the quantity "1".
            var header = (Hashtable)writer.Records[1d];
            var second = (Hashtable)writer.Records[3d];
            Assert.Equal(new object[] { "Item Number", "SH-200", "1" }, new[] { header[2d], second[2d], second[3d] });
            // The first label definition's first value is "1", the number given to the first row.
            var label = (Hashtable)writer.LabelDefinitions[1d];
            Assert.Equal("1", label[1d]);
        }

        [Fact]
        public void PmlMtoReturnsTheRowsOfTheNamedElementsAsHashtables()
        {
            var config = Selection();
            // /NOWHERE names no element, yet rows still come back.
            var rows = Mto.Get(config, "/ZONE", "/NOWHERE");

            // Rows are not merged here: key 3 is the third selection row, the Shoe, as element
            // name, description, item number, weight 4.0 and 0.0.
            var third = (Hashtable)rows[3d];
            Assert.Equal(new object[] { "/ZONE", "Shoe", "SH-200", 4.0, 0.0 }, new[] { third[1d], third[2d], third[3d], third[4d], third[5d] });
            // Only /ZONE was found, so the config ends with exactly one element.
            Assert.Single(config.Elements);
        }

        [Fact]
        public void APartsListIsWrittenToAnExcelWorkbook()
        {
            var config = Selection();
            var file = Path.Combine(Path.GetTempPath(), "dravarix-listing-" + Process.GetCurrentProcess().Id + ".xlsx");
            Write(config, ExcelWriter.Create(file, config));

            // The writer's sheet is "Total Qty"; reading it yields the column header and both
            // rows, the empty Cut Length cell as null and the numbers as text "2.5" and "4".
            var rows = new ExcelReader(file, "Total Qty").GetRowsBelowHeader(1).ToList();
            Assert.Equal(new[]
            {
                new[] { "Support Structure", "Item Number", "Qty", "Description", "Cut Length [mm]", "Weight [kg]" },
                new[] { "S-1", "SH-100", "2", "Clamp", null, "2.5" },
                new[] { "S-1", "SH-200", "1", "Shoe", null, "4" },
            }, rows);
        }
    
        /// <summary>
        /// Adds no behaviour; it only gives the test a DraftWriter built for a note, an area and a
        /// config.
        /// </summary>
        private class SheetWriter : DraftWriter
        {
            public SheetWriter(ISheetNote note, Rectangle area, IReportConfig config) : base(note, area, config)
            {
            }
        }

        [Fact]
        public void APartsListIsDrawnIntoASheetNote()
        {
            // The draft setters make each element the host's current element through its native core, then set it by command.
            var drawn = CoreProject.WithPmlPackage("dravarix-listing-draft", () =>
            {
                var config = Selection();
                DravarixPmlPackage.Install("lis", "3.0");
                var drawings = HostProject.AddDatabase(12, DbType.DRAFT, "TEAM/PADD");
                var note = AvevaElementFactory.GetOrNull<ISheetNote>(HostProject.Create(drawings, DbElementTypeInstance.NOTE, "/PartsNote"));
                note.DefaultCharacterHeight = 3.5;
                // Read before writing so the first string can show whether the writer left the
                // current element as it was.
                var current = Aveva.Core.Database.CurrentElement.Element;
                // The area runs x 10 to 210 and y 100 to 200; the table fills its 200 width
                // downward from y 200.
                using (var writer = new SheetWriter(note, new Rectangle { XMin = 10, XMax = 210, YMin = 100, YMax = 200 }, config))
                    config.GetTableForScreen().Write(writer, config.GetDatas(), config);

                // The result packs the alignment and current-element check, then one string per
                // text, one per rectangle, and the first rectangle converted back.
                var members = note.DbElement.Members().Select(m => AvevaElementFactory.GetOrNull(m)).ToList();
                return new[] { note.DefaultTextAlignment + " " + (current == Aveva.Core.Database.CurrentElement.Element) }
                    .Concat(members.OfType<IMultilineText>().Select(t => $"{t.Text.String}|{t.Position.X} {t.Position.Y}|{t.Justification} {t.Alignment}"))
                    .Concat(members.OfType<IRectangle>().Select(r => $"{r.OriginCode} {r.Position.X} {r.Position.Y} {r.Width} {r.Height}"))
                    .Concat(members.OfType<IRectangle>().Take(1).Select(r => r.ToRectangle()).Select(r => $"{r.XMin} {r.YMin} {r.XMax} {r.YMax}"))
                    .ToArray();
            });
            // The writer leaves the note's default alignment at BodyTop and the host's current
            // element as it found it.
            Assert.Equal("BodyTop True", drawn[0]);
            // 18 texts: six headers, then six per row; in the draft the weight carries its unit,
            // "2.5kg", and the empty cut length is drawn as an empty text.
            Assert.Equal(new[]
            {
                "Support Structure", "Item Number", "Qty", "Description", "Cut Length [mm]", "Weight [kg]",
                "S-1", "SH-100", "2", "Clamp", "", "2.5kg", "S-1", "SH-200", "1", "Shoe", "", "4kg",
            }, drawn.Skip(1).Take(18).Select(t => t.Substring(0, t.IndexOf('|'))));
            // Left-justified texts sit 1 in from their cell's left edge and right-justified ones 1
            // in from its right edge: S-1 at 10 + 1 = 11, the weight at 180 + 30 − 1 = 209; all
            // share y 191.55, inside the first data row.
            Assert.Equal(new[]
            {
                "S-1|11 191.55|Left BodyTop", "SH-100|71 191.55|Left BodyTop", "2|101 191.55|Left BodyTop",
                "Clamp|111 191.55|Left BodyTop", "|179 191.55|Right BodyTop", "2.5kg|209 191.55|Right BodyTop",
            }, drawn.Skip(7).Take(6));
            // Header cells are 60, 30, 10, 30, 40 and 30 wide, 200 in all from x 10, each 5.5 high
            // and anchored top-left on y 200.
            Assert.Equal(new[]
            {
                "TopLeft 10 200 60 5.5", "TopLeft 70 200 30 5.5", "TopLeft 100 200 10 5.5",
                "TopLeft 110 200 30 5.5", "TopLeft 140 200 40 5.5", "TopLeft 180 200 30 5.5",
            }, drawn.Skip(19).Take(6));
            // Indices 25 and 31 are cells 7 and 13, the first of each data row: 200 − 5.5 = 194.5,
            // then 194.5 − 5.5 = 189.
            Assert.Equal(new[] { "TopLeft 10 194.5 60 5.5", "TopLeft 10 189 60 5.5" }, new[] { drawn[25], drawn[31] });
            // The first cell converted back spans its row, from the table's top edge down.
            Assert.Equal("10 194.5 70 200", drawn[37]);
            // 1 status string + 18 texts + 18 cells + 1 converted rectangle = 38.
            Assert.Equal(38, drawn.Length);
        }
    }
}
