/*
 * Tests that drive the trunnion and lug tool's form against a stub host project and check the
 * hangers, clamps, messages and undo marks it leaves. A lazily built project, shared by every test
 * in the class, supplies the supports. Open sets the addin's static configuration and the current
 * element, then creates and shows the form. Build fills the form's named controls and clicks its
 * build button. BoxesShownBy closes the modal boxes a build raises and records their titles. One
 * test instead runs the host's start for the tool and reads back its message boxes and open forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Aveva.Core.Database;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Infrastructure;
using DravarixAddin = Dravarix.Base.Utils.App.DravarixAddin;
using Dravarix.Base.Geometry;
using Dravarix.Core.App;
using Dravarix.Core.Converter;
using Dravarix.Core.Caching.DesignParameters;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Design;
using Dravarix.Dralavik.Common;
using Dravarix.Dralavik.TrunnionLugTool;
using Dravarix.Tests.Addin;
using Dravarix.Tests.Core;
using Dravarix.Tests.DralavikAveva;
using Stubs.Aveva;
using Xunit;

namespace Dravarix.Tests.TrunnionLug
{
    /// <summary>
    /// The tests share static state: the project, the addin configuration and the host's current
    /// element. Each test closes its form in a finally block so the next test starts without one.
    /// </summary>
    public class TrunnionLugToolTests
    {
        /// <summary>
        ///     One project for the class, as TrunnionLugData reads the catalogue once: a support with an attachment and
        ///     a restraint, one with an attachment alone, the catalogue /DRALAVIK3.0 and the materials.
        /// </summary>
        private static readonly Lazy<(DbElement Support, DbElement Lonely)> Project = new Lazy<(DbElement, DbElement)>(() =>
        {
            // Opens the project and the zone under which the supports are created.
            var zone = CoreProject.OpenWithZone("dravarix-trunnionlug-tests");
            // The Contains check keeps the handler from being added twice. The handler lets the
            // open form follow current-element changes, which the build test relies on when it
            // sets the support current again.
            if (!Base.Addin.Elements.Current.CurrentElementChangedHandlers.Contains(Dravarix.Core.Elements.CurrentElement.Instance))
                Base.Addin.Elements.Current.CurrentElementChangedHandlers.Add(Dravarix.Core.Elements.CurrentElement.Instance);
            // The steps of the start-up's configuration (AvevaConfiguration.Initialize) that the tool takes.
            Base.Addin.AddinConfiguration.GetElementOrNull = ElementFactory.GetOrNull;
            // The converters are created by reflection from their full type names; see Converter.
            Base.Addin.AddinConfiguration.DirectionConverter = (IConverter<IDirection>)Converter("AvevaDirectionConverter");
            Base.Addin.AddinConfiguration.PositionConverter = (IConverter<IPosition>)Converter("AvevaPositionConverter");
            HostProject.DefineAttribute(":lisAddMaterial");
            // The catalogue's specification holds one component per lug type. The build test
            // expects TYP_Lug-T2 and TYP_Lug-L3 to be found here.
            var catalogue = HostProject.AddDatabase(12, DbType.CATA, "TEAM/CATA");
            var spec = HostProject.Create(catalogue, DbElementTypeInstance.SPECIFICATION, "/DRALAVIK3.0");
            foreach (var type in new[] { "T1", "T2", "L2", "L3", "L4" })
                HostProject.Create(spec, DbElementTypeInstance.SPCOMPONENT, "/DRALAVIK3.0/TYP_Lug-" + type);
            // The build test picks material index 1 and expects /LIS/MAT/S355J2, which is the
            // second name in this list.
            foreach (var steel in new[] { "S235JR", "S355J2", "16Mo3", "13CrMo4-5", "10CrMo9-10", "X10CrMoVNb9-1" })
                HostProject.Create(catalogue, DbElementTypeInstance.SMTEXT, "/LIS/MAT/" + steel);
            // /SUP has both an attachment and a restraint, so the tool can build on it. Hangers()
            // looks under its restraint.
            var support = HostProject.Create(zone, DbElementTypeInstance.SUPPORT, "/SUP");
            HostProject.Create(support, DbElementTypeInstance.ATTACHMENT, "/SUP/ATTA");
            HostProject.Create(support, DbElementTypeInstance.RESTRAINT, "/SUP/RSTR");
            // /SUP2 has an attachment but no restraint, which is the case the tool must refuse.
            var lonely = HostProject.Create(zone, DbElementTypeInstance.SUPPORT, "/SUP2");
            HostProject.Create(lonely, DbElementTypeInstance.ATTACHMENT, "/SUP2/ATTA");
            return (support, lonely);
        });

        /// <summary>
        /// Looks the type up in the assembly that holds AvevaAngleConverter. The true argument lets
        /// Activator use a non-public constructor.
        /// </summary>
        private static object Converter(string name) =>
            Activator.CreateInstance(typeof(AvevaAngleConverter).Assembly.GetType("Dravarix.Core.Converter." + name), true);

        /// <summary>
        /// Sets the start-up state the form needs, then makes the given element current before the
        /// form is constructed, so the form sees it from the start. The caller owns the returned
        /// form and must close it.
        /// </summary>
        private static Form Open(DbElement current)
        {
            // The start-up's pmllib directory, where the licence check finds no licence (AvevaAddin.Initialize), and its
            // error handler and undo mark (AvevaConfiguration.Initialize), which the build runs through.
            typeof(AvevaAddin).GetProperty("PmllibDirectory").SetValue(null, CoreProject.Pmllib);
            AddinConfiguration.ErrorHandlerField = (IErrorHandler)Activator.CreateInstance(typeof(AvevaAngleConverter).Assembly.GetType("Dravarix.Core.Exceptions.DefaultErrorHandler"), true);
            // CreateDelegate is given no target object, so SetUndoMark must be a static method
            // taking no arguments.
            AddinConfiguration.SetUndoMark = (Action)Delegate.CreateDelegate(typeof(Action), typeof(AvevaAngleConverter).Assembly.GetType("Dravarix.Core.App.AvevaUndo").GetMethod("SetUndoMark"));
            Aveva.Core.Database.CurrentElement.Element = current;
            var form = new TrunnionLugToolForm();
            form.Show();
            return form;
        }

        /// <summary>
        ///     Runs the action and closes each message box it shows, as the user would; gives their titles.
        /// </summary>
        private static List<string> BoxesShownBy(Action action)
        {
            // A WinForms timer ticks through the message loop, and a modal box runs its own loop.
            // The timer therefore still fires while the action is blocked inside the box.
            var captions = new List<string>();
            using (var closer = new Timer { Interval = 50 })
            {
                closer.Tick += (sender, e) =>
                {
                    // ToList takes a copy first, because closing a box changes
                    // Application.OpenForms while it is being iterated.
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        captions.Add(box.Text);
                        box.Close();
                    }
                };
                closer.Start();
                // The action runs synchronously. Once it returns, the using block disposes the
                // timer, so no box is closed afterwards.
                action();
            }

            return captions;
        }

        /// <summary>
        /// Looks only under /SUP's restraint, so hangers built on other supports are not counted.
        /// </summary>
        private static IHanger[] Hangers() =>
            ((IRestraint)ElementFactory.GetOrNull("/SUP/RSTR")).GetDirectMembersWithType<IHanger>().ToArray();

        /// <summary>
        /// Controls are found by name directly in form.Controls. Design parameters go into
        /// DesignParameter1, DesignParameter2 and so on, in the order given. When none are passed,
        /// those boxes keep their current values.
        /// </summary>
        private static void Build(Form form, TLType type, double rotation, int material, params decimal[] designParameters)
        {
            ((ComboBox)form.Controls["TypeBox"]).SelectedItem = type;
            ((NumericUpDown)form.Controls["RotationBox"]).Value = (decimal)rotation;
            for (var i = 0; i < designParameters.Length; i++)
                ((NumericUpDown)form.Controls["DesignParameter" + (i + 1)]).Value = designParameters[i];
            ((ComboBox)form.Controls["MaterialBox"]).SelectedIndex = material;
            ((Button)form.Controls["BuildButton"]).PerformClick();
        }

        [Fact]
        public void BuildingMakesOneLugHangerWhichAnotherTypeReplacesAndNoneDeletes()
        {
            var form = Open(Project.Value.Support.Members().First());
            try
            {
                Assert.True(form.Controls["BuildButton"].Enabled);
                // Builds Trunnion2 with rotation 30, material index 1 and five parameters. The
                // test then reads the parameters back from the clamp's indices 0 to 4.
                Build(form, TLType.Trunnion2, 30, 1, 120, 90, 45, 6, 4);
                var hanger = Assert.Single(Hangers());
                Assert.Equal("LSTL", hanger.Purpose);
                var clamp = Assert.Single(hanger.GetDirectMembersWithType<IPipeClamp>());
                Assert.Equal("/DRALAVIK3.0/TYP_Lug-T2", clamp.CatSpec.Name);
                Assert.Equal(new double[] { 120, 90, 45, 6, 4 }, Enumerable.Range(0, 5).Select(i => clamp.GetDirectlyOrNull().GetByIndex(i, 0)));
                Assert.Equal("/LIS/MAT/S355J2", DralavikAttributes.AdditionalMaterial(clamp).Get().Single().Name);

                // The current element again: the form reads the lug back.
                Aveva.Core.Database.CurrentElement.Element = Project.Value.Support;
                Assert.Equal(TLType.Trunnion2, ((ComboBox)form.Controls["TypeBox"]).SelectedItem);
                // The rotation is compared after rounding to three decimals, so a read-back that
                // differs only in far decimals still matches 30.
                Assert.Equal(30m, Math.Round(((NumericUpDown)form.Controls["RotationBox"]).Value, 3));

                // Assert.Single shows that building another type replaces the existing hanger
                // rather than adding a second one.
                Build(form, TLType.Lug3, 0, 0);
                Assert.Equal("/DRALAVIK3.0/TYP_Lug-L3", Assert.Single(Hangers()).GetDirectMembersWithType<IPipeClamp>().Single().CatSpec.Name);

                // Registers a Yes answer for the dialog that the None build shows. With that
                // answer the hanger is removed.
                WinForms.WhenShown(dialog => ((Form)dialog).DialogResult = DialogResult.Yes);
                Build(form, TLType.None, 0, 0);
                Assert.Empty(Hangers());
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void APackageWithoutRestraintIsRefusedWithItsMessage()
        {
            var form = Open(Project.Value.Lonely);
            try
            {
                Assert.False(form.Controls["BuildButton"].Enabled);
                // The expected text includes its trailing space.
                Assert.Equal("Restraint must exist. ", form.Controls["MessageLabel"].Text);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void OpenedBehindTheLicenceTheToolCarriesTheAddinsVersionInItsTitle()
        {
            var form = Open(Project.Value.Support);
            try
            {
                // The form's title must end with the addin version in parentheses.
                Assert.EndsWith(" (" + DravarixAddin.Version + ")", form.Text);
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        ///     The attachment is deleted while the tool is open: the build fails once the hanger is made. The failure is
        ///     shown, after the warnings the start queued (once), and the build set an undo mark before it changed
        ///     the model.
        /// </summary>
        [Fact]
        public void AFailingBuildIsShownBehindAnUndoMark()
        {
            // Uses a separate /SUP3, so deleting its attachment leaves the shared supports
            // untouched.
            var support = HostProject.Create(Project.Value.Support.Owner, DbElementTypeInstance.SUPPORT, "/SUP3");
            var attachment = HostProject.Create(support, DbElementTypeInstance.ATTACHMENT, "/SUP3/ATTA");
            HostProject.Create(support, DbElementTypeInstance.RESTRAINT, "/SUP3/RSTR");
            // FullUndo is a static switch and is reset in the finally block.
            AddinFeatures.FullUndo = true;
            Dravarix.Base.Utils.App.StartupWarnings.Add("Database 77 is not registered in the current MDB.");
            var form = Open(support);
            try
            {
                // The attachment is deleted after the form opened, so the button is still enabled
                // when the build runs.
                attachment.Delete();
                // The build's first undo transaction will sit at this index.
                var undoMarks = HostProject.UndoTransactions.Count;

                // The queued start-up warning is shown before the exception on the first build
                // only; the second build shows the exception alone.
                Assert.Equal(new[] { "Installation problems detected", "Unhandled Exception" }, BoxesShownBy(() => Build(form, TLType.Lug2, 0, 0)));
                Assert.Equal("DravarixAction", HostProject.UndoTransactions[undoMarks]);
                Assert.Equal(new[] { "Unhandled Exception" }, BoxesShownBy(() => Build(form, TLType.Lug2, 0, 0)));
            }
            finally
            {
                AddinFeatures.FullUndo = false;
                form.Close();
            }
        }

        /// <summary>
        ///     From the start, as the host opens the tool (examples/HostStart): without a licence the wrapper shows the
        ///     licence message and no form.
        /// </summary>
        [Fact]
        public void WithoutLicenceTheToolShowsTheLicenceMessageAndNoForm()
        {
            // The result lists the captions of the message boxes and the names of the forms open
            // after the start.
            var result = LisStart.InOwnDomain("dravarix-trunnionlug-licence", "LisTrunnionLugToolForm.Show");

            Assert.Equal(new[] { "No valid license available" }, result.MessageBoxes);
            Assert.DoesNotContain("TrunnionLugToolForm", result.OpenForms);
        }
    }
}
