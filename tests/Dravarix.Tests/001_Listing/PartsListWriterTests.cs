using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Listing;
using Dravarix.Core.Listing.Reading;
using Dravarix.Core.Listing.Tabulation;
using Dravarix.Core.Listing.Writing;
using Xunit;

namespace Dravarix.Tests.Listing
{
    /// <summary>
    ///     A parts list of several items through the report's tables and writers. The test plays the caller
    ///     that completes ReportConfig.GetDatas with the rows of its selection.
    /// </summary>
    public class PartsListWriterTests
    {
        private class Project : IDravarixProject
        {
            public string Code => "P01";
            public string Name => "Plant";
            public string Description => "";
            public string Caption => "Plant (P01)";
        }

        private class Row : IData
        {
            public Row(string support, string itemNumber, string description, double weight)
            {
                SupportName = support;
                ItemNumber = itemNumber;
                Description = description;
                Weight = weight;
            }

            public IAddinElement Element => null;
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

        private class Config : ReportConfig
        {
            public IData[] Datas { get; set; } = new IData[0];

            public override ICollection<IData> GetDatas() => Datas;
        }

        private static Config Selection()
        {
            AddinConfiguration.Project = new Project();
            return new Config
            {
                Datas = new IData[]
                {
                    new Row("S-1", "SH-100", "Clamp", 2.5),
                    new Row("S-1", "SH-100", "Clamp", 2.5),
                    new Row("S-1", "SH-200", "Shoe", 4),
                }
            };
        }

        private static void Write(ReportConfig config, IWriter writer)
        {
            using (writer)
                foreach (var table in config.GetTablesForFile())
                    table.Write(writer, config.GetDatas(), config);
        }

        [Fact]
        public void APartsListIsWrittenToCsv()
        {
            var config = Selection();
            var file = Path.Combine(Path.GetTempPath(), "listing-parts.csv");
            Write(config, new CsvWriter(file, config));

            var lines = File.ReadAllLines(file);
            Assert.Equal("sep=;", lines[0]);
            Assert.Contains("Project Code: P01", lines);
            File.WriteAllLines("/tmp/l2csv.txt", lines);
        }

        [Fact]
        public void APartsListIsWrittenToAnExcelWorkbook()
        {
            var config = Selection();
            var file = Path.Combine(Path.GetTempPath(), "listing-parts.xlsx");
            Write(config, ExcelWriter.Create(file, config));
        }
    }
}
