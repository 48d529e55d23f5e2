/*
 * Tests the validation code. It covers InvalidElementCheck on a stub element, report
 * auto-validation driven by settings loaded from an ini file, SteelworkResult's two actions, and
 * GirderClashCheck over sections created in the stub host project. The tests replace static hooks
 * on ToolInteraction and ValidationFeatures and set AddinConfiguration, so they belong to the "006
 * Addin" collection and never run alongside the other tests there. The Element stub reports
 * validity through a replaceable func, so a test can make that check throw.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Catalog.Settings;
using Dravarix.Base.Tools;
using Dravarix.Base.Tools.Validation;
using Dravarix.Base.Tools.Validation.Checks;
using Dravarix.Tests.Addin;
using Aveva.Core.Database;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Base.Tools.Validation.Checks.ClashChecks;
using Dravarix.Core.Elements;
using Dravarix.Tests.Core;
using Stubs.Aveva;
using Xunit;

namespace Dravarix.Tests.Tools
{
    [Collection("006 Addin")]
    public class ValidationTests
    {
        /// <summary>
        /// Stub element that compares by reference and has no identifier; IsValid calls ValidFunc
        /// on every read.
        /// </summary>
        private class Element : IAddinElement
        {
            public Element(string name, bool valid = true) => (Name, ValidFunc) = (name, () => valid);

            public Func<bool> ValidFunc { get; set; }
            public IElementIdentifier ElementIdentifier => null;
            public string Name { get; set; }
            public bool IsNamed => true;
            public bool IsValid => ValidFunc();
            public bool IsWritable => true;
            public void Delete() { }
            public bool Equals(IAddinElement other) => ReferenceEquals(this, other);
            public override string ToString() => Name;
        }

        /// <summary>
        /// Runs one InvalidElementCheck and returns its result; it also serves as the
        /// background-validation hook.
        /// </summary>
        private static IResult Validate(IAddinElement element)
        {
            var check = new InvalidElementCheck(element);
            check.Run();
            return check.Result;
        }

        [Fact]
        public void TheReportValidationStopsOnAnInvalidElement()
        {
            AddinConfiguration.UserName = "designer";
            var path = Path.GetTempFileName();
            // These three settings force the report, send errors to the reporter, and stop the
            // report on an error.
            File.WriteAllLines(path, new[]
            {
                "Validation Report ForceReport=true", "Validation Report ErrorToReporter=true",
                "Validation Report ErrorStopsReport=true"
            });
            Assert.False(ValidationSettings.LogToReport.Value);
            SettingRegistry.Load(new IniSettingsIO(path));
            // Background validation becomes a call to Validate for each element; the second
            // argument is ignored.
            ToolInteraction.PerformBackgroundValidations = (elements, _) => elements.Select(Validate);
            var closedMessage = false;
            // The error message form is recorded and closed as soon as it is shown.
            WinForms.WhenShown(form =>
            {
                closedMessage = true;
                form.Close();
            });

            var passed = AutoValidation.PassedReportAutoValidation(
                new IAddinElement[] { new Element("/BEAM1"), new Element("/BEAM2", false) }, out var results);

            Assert.False(passed);
            Assert.True(closedMessage);
            // The valid /BEAM1 yields Warn and the invalid /BEAM2 yields Fail, and the dialog
            // makes the whole validation fail.
            Assert.Equal(new[] { Outcome.Warn, Outcome.Fail }, results.Select(r => r.Outcome).ToArray());
            Assert.Equal("Element /BEAM2 is invalid.", results.Last().Description);
        }

        [Fact]
        public void AFailingCheckGivesAFailedResult()
        {
            // The throwing validity check is caught and turned into a result instead of escaping
            // Run.
            var result = Validate(new Element("/BEAM3") { ValidFunc = () => throw new InvalidOperationException("gone") });

            Assert.Equal(Outcome.Fail, result.Outcome);
            // The exception message is appended after a newline.
            Assert.EndsWith("\ngone", result.Description);
            Assert.Equal("Invalid Elements Report", result.CheckName);
        }

        [Fact]
        public void TheResultsActionIsTheQuickfixFirstThenOpeningTheTool()
        {
            var element = new Element("/BEAM4");
            IAddinElement opened = null;
            ToolInteraction.OpenSteelworkTool = e => opened = e;
            ValidationFeatures.ShowQuickfix = true;
            // The quickfix ignores the silent flag and reports Fixed.
            var result = new SteelworkResult(new InvalidElementCheck(element), Outcome.Fail, "too short",
                silent => new QuickfixResult(Outcome.Fixed));

            // With quickfixes shown and one present, the first action is the quickfix. Once it has
            // succeeded, the action switches to opening the steelwork tool through the
            // OpenSteelworkTool hook.
            Assert.Equal("Quickfix", result.ActionDescription);
            result.PerformAction(true);
            Assert.Equal(Outcome.Fixed, result.Outcome);
            Assert.Equal("Quickfix successful", result.Description);
            Assert.Null(opened);

            Assert.Equal("Edit Steelwork", result.ActionDescription);
            result.PerformAction(false);
            Assert.Same(element, opened);
            // Resets the static feature flag for later tests.
            ValidationFeatures.ShowQuickfix = false;
        }

        /// <summary>
        ///     A girder of a section from (x1, y1) to (x2, y2); the host gives its neutral axis (PLST, PLEN) the same ends.
        /// </summary>
        private static Girder CreateGirder(DbElement owner, string name, double x1, double y1, double x2, double y2)
        {
            var start = Aveva.Core.Geometry.Position.Create(x1, y1, 0);
            var end = Aveva.Core.Geometry.Position.Create(x2, y2, 0);
            HostProject.Create(owner, DbElementTypeInstance.SCTN, name, (DbAttributeInstance.POSS, start), (DbAttributeInstance.POSE, end),
                (DbAttributeInstance.PLST, start), (DbAttributeInstance.PLEN, end));
            // The new element is fetched back by name and cast to IAddinSectionElement; the girder
            // gets no synchronizables of its own.
            return new Girder((IAddinSectionElement)ElementFactory.GetOrNull(name), null, null, new ISynchronizable[0]);
        }

        [Fact]
        public void TheClashCheckFindsTheSectionsThatOverlapAGirder()
        {
            var frame = HostProject.Create(CoreProject.OpenWithZone(), DbElementTypeInstance.FRMWORK, "/FRAME");
            // /BEAM5 spans x 0..1000 and /BEAM6 spans x 500..1500 on the same line y = 0, so they
            // share 500 mm; /BEAM7 runs parallel 500 mm away.
            var beam = CreateGirder(frame, "/BEAM5", 0, 0, 1000, 0);
            var overlapping = CreateGirder(frame, "/BEAM6", 500, 0, 1500, 0);
            var apart = CreateGirder(frame, "/BEAM7", 0, 500, 1000, 500);
            IResult Check(Girder candidate)
            {
                var check = new GirderClashCheck { Candidate = candidate };
                // Every girder, the candidate included, is offered to the check.
                check.Synchronizables.AddRange(new[] { beam, overlapping, apart });
                check.Run();
                return check.Result;
            }

            var clash = Check(beam);
            var free = Check(apart);

            Assert.Equal(Outcome.Fail, clash.Outcome);
            // Only /BEAM6 is reported; the candidate is not reported against itself.
            Assert.Equal("Overlappings around /BEAM5 detected: /BEAM5 with /BEAM6", clash.Description);
            Assert.Equal(Outcome.Pass, free.Outcome);
        }
    }
}
