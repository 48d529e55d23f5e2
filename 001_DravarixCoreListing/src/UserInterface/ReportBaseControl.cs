/*
 * Base for report tool panels. Subclasses hand over their controls through the Initialize methods,
 * and every control change is written into one static ReportConfig shared by all instances.
 * RefreshControl pushes that config back into the controls and enables the report buttons.
 * Reporting to file validates the elements, writes each file table and optional validation
 * findings through a CSV or Excel writer, then opens Excel output; reporting to screen fills a new
 * ScreenReportForm. GetToolConfig exposes the settings a subclass actually shows, so they can be
 * stored and restored.
 */
namespace Dravarix.Core.Listing.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Dravarix.Base.Addin.Elements;
    using Dravarix.Base.Addin.UserInterface;
    using Dravarix.Base.Addin.WindowsForms;
    using Dravarix.Base.Catalog.Data.Description.Common;
    using Dravarix.Base.Catalog.Data.Description.Item;
    using Dravarix.Base.Catalog.Listing;
    using Dravarix.Base.Tools.Validation;
    using Dravarix.Base.Utils.App;
    using Dravarix.Core.Interop.WindowsForms.ElementsList;
    using Dravarix.Core.Listing.Tabulation;
    using Dravarix.Core.Listing.Writing;

    public class ReportBaseControl : DravarixToolControl, IStorableTool
    {
        private IContainer? components = null;

        private SaveFileDialog SaveFileDialog;

        /// <summary>
        /// Static, so every instance of every subclass reads and writes the same configuration. It
        /// must be assigned before any handler or RefreshControl runs.
        /// </summary>
        protected static ReportConfig Config { get; set; } = null!;

        private RadioButton[] LanguageRadios { get; set; } = Array.Empty<RadioButton>();

        private RadioButton[] LengthRadios { get; set; } = Array.Empty<RadioButton>();

        private RadioButton[] MassRadios { get; set; } = Array.Empty<RadioButton>();

        public ReportBaseControl()
        {
            this.InitializeComponent();
        }

        private ElementsWithTypeList Elements { get; set; } = null!;

        private Button ReportToFile { get; set; } = null!;

        private Button ReportToScreen { get; set; } = null!;

        private TextBox FileName { get; set; } = null!;

        private Button FileNameBrowse { get; set; } = null!;

        private CheckBox? LinkSteelAndPipework { get; set; }

        private CheckBox? AddUserItemNumbers { get; set; }

        private CheckBox? ScatterItems { get; set; }

        /// <summary>
        /// In the designer this returns at once, so the body never touches Config there. At runtime
        /// the config is reconstituted after the body, inside the same ExecuteAndRefresh call.
        /// </summary>
        protected void Initialize(Action body)
        {
            if (this.InDesignMode())
            {
                return;
            }

            this.ExecuteAndRefresh(() =>
            {
                body();
                ReportBaseControl.Config.Reconstitute();
            });
        }

        /// <summary>
        /// Must be called before RefreshControl or any event handler runs, because the control
        /// properties start as null. The three check boxes are optional: a null one is not wired,
        /// refreshed or stored.
        /// </summary>
        protected void InitializeBaseControls(
            ElementsWithTypeList elements,
            Button reportToFile,
            Button reportToScreen,
            TextBox fileName,
            Button fileNameBrowse,
            CheckBox? linkSteelAndPipework,
            CheckBox? addUserItemNumbers,
            CheckBox? scatterItems)
        {
            this.Elements = elements;
            this.ReportToFile = reportToFile;
            this.ReportToScreen = reportToScreen;
            this.FileName = fileName;
            this.FileNameBrowse = fileNameBrowse;
            this.LinkSteelAndPipework = linkSteelAndPipework;
            this.AddUserItemNumbers = addUserItemNumbers;
            this.ScatterItems = scatterItems;

            this.Elements.ElementsAdd += this.Elements_ElementsAdd;
            this.Elements.ElementsRemove += this.Elements_ElementsRemove;

            this.ReportToFile.Click += this.ReportToFile_Click;
            this.ReportToScreen.Click += this.ReportToScreen_Click;

            this.FileName.TextChanged += this.FileName_TextChanged;
            this.FileNameBrowse.Click += this.FileNameBrowse_Click;

            if (this.LinkSteelAndPipework != null)
            {
                this.LinkSteelAndPipework.CheckedChanged += this.LinkSteelAndPipework_CheckedChanged;
            }

            if (this.AddUserItemNumbers != null)
            {
                // This box and ScatterItems listen to CheckStateChanged, while
                // LinkSteelAndPipework listens to CheckedChanged.
                this.AddUserItemNumbers.CheckStateChanged += this.AddUserItemNumbers_CheckedChanged;
            }

            if (this.ScatterItems != null)
            {
                this.ScatterItems.CheckStateChanged += this.ScatterItems_CheckedChanged;
            }
        }

        protected void InitializeLanguageRadios(params RadioButton[] languageRadios)
        {
            this.LanguageRadios = languageRadios;

            foreach (var languageRadio in this.LanguageRadios)
            {
                languageRadio.CheckedChanged += this.LanguageRadio_CheckedChanged;
            }
        }

        protected void InitializeLengthRadios(params RadioButton[] lengthRadios)
        {
            this.LengthRadios = lengthRadios;

            foreach (var lengthRadio in this.LengthRadios)
            {
                lengthRadio.CheckedChanged += this.LengthRadio_CheckedChanged;
            }
        }

        protected void InitializeMassRadios(params RadioButton[] massRadios)
        {
            this.MassRadios = massRadios;

            foreach (var massRadio in this.MassRadios)
            {
                massRadio.CheckedChanged += this.MassRadio_CheckedChanged;
            }
        }

        public override void RefreshControl()
        {
            // The list is updated from Config first, so it shows the shared selection even when
            // another instance changed it.
            this.Elements.UpdateWith(ReportBaseControl.Config.Elements);

            // The screen report needs at least one element, and the file report also needs a file
            // name.
            this.ReportToScreen.Enabled = ReportBaseControl.Config.Elements.Any();
            this.ReportToFile.Enabled = this.ReportToScreen.Enabled && ReportBaseControl.Config.FileNameOrNull != null;

            // Path.GetDirectoryName throws on an invalid path, for example one with illegal
            // characters, and the catch then disables file output instead of failing the refresh.
            // A null file name throws nothing and leaves the fields empty.
            try
            {
                this.FileName.Text = ReportBaseControl.Config.FileNameOrNull;
                this.SaveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(ReportBaseControl.Config.FileNameOrNull);
                this.SaveFileDialog.FileName = System.IO.Path.GetFileName(ReportBaseControl.Config.FileNameOrNull);
            }
            catch
            {
                this.ReportToFile.Enabled = false;
            }

            // Setting Checked here raises the change handlers when the state differs, and they
            // write the same value back into Config.
            if (this.LinkSteelAndPipework != null)
            {
                this.LinkSteelAndPipework.Checked = ReportBaseControl.Config.LinkSteelAndPipework;
            }

            if (this.AddUserItemNumbers != null)
            {
                this.AddUserItemNumbers.Checked = ReportBaseControl.Config.AddUserItemNumbers;
            }

            if (this.ScatterItems != null)
            {
                this.ScatterItems.Checked = ReportBaseControl.Config.Variant == ItemDataVariantType.Scattered;
            }

            // Checks the radio whose Tag matches the configured language; the length and mass
            // radios are matched on their Tag objects in the same way.
            this.LanguageRadios.ExecuteIfTagIsEnum(ReportBaseControl.Config.Language, r => r.Checked = true);
            this.LengthRadios?.ExecuteIfTagIsObject<RadioButton, LengthUnit>(ReportBaseControl.Config.LengthFormat, r => r.Checked = true);
            this.MassRadios?.ExecuteIfTagIsObject<RadioButton, MassUnit>(ReportBaseControl.Config.MassFormat, r => r.Checked = true);
        }

        private void Elements_ElementsAdd(object? sender, ElementsEventArgs e)
        {
            this.ExecuteAndRefresh(() =>
            {
                ReportBaseControl.Config.AddElements(e.Elements);
            });
        }

        private void Elements_ElementsRemove(object? sender, ElementsEventArgs e)
        {
            this.ExecuteAndRefresh(() =>
            {
                ReportBaseControl.Config.RemoveElements(e.Elements);
            });
        }

        private void FileName_TextChanged(object? sender, EventArgs e)
        {
            this.ExecuteAndRefresh(() =>
            {
                ReportBaseControl.Config.SetFileName(this.FileName.Text);
            });
        }

        private void FileNameBrowse_Click(object? sender, EventArgs e)
        {
            this.ExecuteAndRefresh(() =>
            {
                // Cancelling leaves the configured file name unchanged.
                if (this.SaveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                this.SaveFileDialog.InitialDirectory = null;
                ReportBaseControl.Config.SetFileName(this.SaveFileDialog.FileName);
            });
        }

        private void ReportToFile_Click(object? sender, EventArgs e)
        {
            this.ExecuteAndRefresh(() =>
            {
                // The pre-report check and auto validation both run before any data is gathered or
                // a file is created, so returning at either step writes nothing.
                if (!ReportBaseControl.Config.PreReportCheck(ReportBaseControl.Config.Elements))
                {
                    return;
                }

                if (!AutoValidation.PassedReportAutoValidation(
                        ReportBaseControl.Config.Elements,
                        out var results))
                {
                    return;
                }

                var datas = ReportBaseControl.Config.GetDatas();

                IWriter writer;
                var fileName = ReportBaseControl.Config.FileNameOrNull!;
                // The test is case-sensitive, so "parts.csv" gets a semicolon-delimited CSV
                // writer, while "parts.CSV" or "parts.xlsx" gets the Excel writer.
                if (fileName.EndsWith(".csv"))
                {
                    writer = new CsvWriter(fileName, ReportBaseControl.Config, ";");
                }
                else
                {
                    writer = ExcelWriter.Create(fileName, ReportBaseControl.Config);
                }

                // Each file table is written in turn through the same writer, so all of them end
                // up in one output file.
                var tables = ReportBaseControl.Config.GetTablesForFile();
                foreach (var table in tables)
                {
                    TableWriterExecutor.Write(table, writer, datas, Config!);
                }

                // Validation findings are written after the tables, so they form the last sheet.
                WriteResults(writer, results);

                // Disposing finishes the file before it is opened below.
                writer.Dispose();

                if (!fileName.EndsWith(".csv"))
                {
                    // UseShellExecute opens the file in its associated application; CSV files are
                    // only written, never opened.
                    var info = new ProcessStartInfo(fileName);
                    info.UseShellExecute = true;
                    System.Diagnostics.Process.Start(info)?.Dispose();
                }
            });
        }

        /// <summary>
        /// Adds a "Checks" sheet only when ValidationSettings.LogToReport is set. The sheet lists
        /// warnings and errors with outcome, check name, element name and description, and leaves
        /// out all other outcomes; with no findings it holds only the header.
        /// </summary>
        private void WriteResults(IWriter writer, ICollection<IResult> results)
        {
            if (ValidationSettings.LogToReport)
            {
                writer.EnterSheet("Checks", "Consistency Check – Warnings and Errors");
                writer.VisitHeader(new List<Cell>
                {
                    new Cell("Outcome"),
                    new Cell("Check"),
                    new Cell("Element"),
                    new Cell("Message"),
                });
                foreach (var result in from r in results where r.Outcome == Outcome.Warn || r.Outcome == Outcome.Fail select r)
                {
                    writer.VisitRow(new List<Cell>
                    {
                        new Cell(result.Outcome.GetCaption()),
                        new Cell(result.CheckName),
                        new Cell(result.MainElement.Name),
                        new Cell(result.Description),
                    });
                }

                writer.LeaveSheet();
            }
        }

        private void ReportToScreen_Click(object? sender, EventArgs e)
        {
            this.ExecuteAndRefresh(() =>
            {
                if (!ReportBaseControl.Config.PreReportCheck(ReportBaseControl.Config.Elements))
                {
                    return;
                }

                // Unlike the file report, the screen report runs no auto validation. Each click
                // opens a new non-modal form owned by this control.
                var screenReportForm = new ScreenReportForm(this);
                screenReportForm.Populate(ReportBaseControl.Config.GetDatas(), ReportBaseControl.Config, ReportBaseControl.Config.GetTableForScreen());
                screenReportForm.Show(this);
            });
        }

        private void LanguageRadio_CheckedChanged(object? sender, EventArgs e)
        {
            this.ExecuteWithoutRefreshAndWithoutBlock(() =>
            {
                // Both the radio being cleared and the one being checked raise CheckedChanged, and
                // only the checked one updates Config, so the value is set once. The Tag must hold
                // an DravarixLanguage or the cast throws; the length and mass handlers follow the
                // same rule.
                if ((sender as RadioButton) is { Checked: true } radioButton)
                {
                    ReportBaseControl.Config.Language = (DravarixLanguage)radioButton.Tag;
                }
            });
        }

        private void LengthRadio_CheckedChanged(object? sender, EventArgs e)
        {
            this.ExecuteWithoutRefreshAndWithoutBlock(() =>
            {
                if ((sender as RadioButton) is { Checked: true } radioButton)
                {
                    ReportBaseControl.Config.LengthFormat = (LengthUnit)radioButton.Tag;
                }
            });
        }

        private void MassRadio_CheckedChanged(object? sender, EventArgs e)
        {
            this.ExecuteWithoutRefreshAndWithoutBlock(() =>
            {
                if ((sender as RadioButton) is { Checked: true } radioButton)
                {
                    ReportBaseControl.Config.MassFormat = (MassUnit)radioButton.Tag;
                }
            });
        }

        private void LinkSteelAndPipework_CheckedChanged(object? sender, EventArgs e)
        {
            this.ExecuteWithoutRefreshAndWithoutBlock(() =>
            {
                ReportBaseControl.Config.LinkSteelAndPipework = this.LinkSteelAndPipework!.Checked;
            });
        }

        private void AddUserItemNumbers_CheckedChanged(object? sender, EventArgs e)
        {
            this.ExecuteWithoutRefreshAndWithoutBlock(() =>
            {
                ReportBaseControl.Config.AddUserItemNumbers = this.AddUserItemNumbers!.Checked;
            });
        }

        private void ScatterItems_CheckedChanged(object? sender, EventArgs e)
        {
            this.ExecuteWithoutRefreshAndWithoutBlock(() =>
            {
                // Checked maps to Scattered and unchecked to Common, the same mapping
                // RefreshControl reads back.
                ReportBaseControl.Config.Variant = this.ScatterItems!.Checked? ItemDataVariantType.Scattered : ItemDataVariantType.Default;
            });
        }

        /// <summary>
        /// Registers only the settings whose controls this subclass supplied, so a subclass without
        /// mass radios stores no mass unit. Each entry pairs a getter or control with a setter on
        /// the shared Config.
        /// </summary>
        public virtual ToolConfig GetToolConfig()
        {
            var toolConfig = new ToolConfig("Report");
            if (this.LanguageRadios.Any())
            {
                toolConfig.Add(() => ReportBaseControl.Config.Language, l => ReportBaseControl.Config.Language = l);
            }

            if (this.LengthRadios.Any())
            {
                toolConfig.Add(() => ReportBaseControl.Config.LengthFormat, l => ReportBaseControl.Config.LengthFormat = l);
            }

            if (this.MassRadios.Any())
            {
                toolConfig.Add(() => ReportBaseControl.Config.MassFormat, l => ReportBaseControl.Config.MassFormat = l);
            }

            if (this.AddUserItemNumbers != null)
            {
                toolConfig.Add(this.AddUserItemNumbers, b => ReportBaseControl.Config.AddUserItemNumbers = b);
            }

            if (this.LinkSteelAndPipework != null)
            {
                toolConfig.Add(this.LinkSteelAndPipework, b => ReportBaseControl.Config.LinkSteelAndPipework = b);
            }

            if (this.ScatterItems != null)
            {
                toolConfig.Add(this.ScatterItems, b => ReportBaseControl.Config.Variant = b ? ItemDataVariantType.Scattered : ItemDataVariantType.Default);
            }

            return toolConfig;
        }

        /// <summary>
        /// components is disposed only on an explicit Dispose call, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The dialog's first filter is .xlsx and its second is .csv; choosing .csv gives a name
        /// ending in ".csv", which ReportToFile_Click routes to the CSV writer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.SaveFileDialog = new SaveFileDialog();
            this.SaveFileDialog.Filter = "Excel Workbook (*.xlsx)|*.xlsx|CSV (Comma delimited) (*.csv)|*.csv|All files (*.*)|*";
            this.SaveFileDialog.Title = "Save parts list as";
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
