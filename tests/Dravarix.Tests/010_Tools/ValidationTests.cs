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
using Xunit;

namespace Dravarix.Tests.Tools
{
    [Collection("006 Addin")]
    public class ValidationTests
    {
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
            File.WriteAllLines(path, new[]
            {
                "Validation Report ForceReport=true", "Validation Report ErrorToReporter=true",
                "Validation Report ErrorStopsReport=true"
            });
            Assert.False(ValidationSettings.LogToReport.Value);
            SettingRegistry.Load(new IniSettingsIO(path));
            ToolInteraction.PerformBackgroundValidations = (elements, _) => elements.Select(Validate);
            var closedMessage = false;
            WinForms.WhenShown(form =>
            {
                closedMessage = true;
                form.Close();
            });

            var passed = AutoValidation.PassedReportAutoValidation(
                new IAddinElement[] { new Element("/BEAM1"), new Element("/BEAM2", false) }, out var results);

            Assert.False(passed);
            Assert.True(closedMessage);
            Assert.Equal(new[] { Outcome.Warn, Outcome.Fail }, results.Select(r => r.Outcome).ToArray());
            Assert.Equal("Element /BEAM2 is invalid.", results.Last().Description);
        }

        [Fact]
        public void AFailingCheckGivesAFailedResult()
        {
            var result = Validate(new Element("/BEAM3") { ValidFunc = () => throw new InvalidOperationException("gone") });

            Assert.Equal(Outcome.Fail, result.Outcome);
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
            var result = new SteelworkResult(new InvalidElementCheck(element), Outcome.Fail, "too short",
                silent => new QuickfixResult(Outcome.Fixed));

            Assert.Equal("Quickfix", result.ActionDescription);
            result.PerformAction(true);
            Assert.Equal(Outcome.Fixed, result.Outcome);
            Assert.Equal("Quickfix successful", result.Description);
            Assert.Null(opened);

            Assert.Equal("Edit Steelwork", result.ActionDescription);
            result.PerformAction(false);
            Assert.Same(element, opened);
            ValidationFeatures.ShowQuickfix = false;
        }
    }
}
