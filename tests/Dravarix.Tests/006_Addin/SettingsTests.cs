/*
 * Checks that settings round-trip through SettingRegistry and an ini file, and that an integer
 * setting's value string sets its value only when it parses.
 */
using System.IO;
using System.Windows.Forms;
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Catalog.Settings;
using Xunit;

namespace Dravarix.Tests.Addin
{
    [Collection("006 Addin")]
    public class SettingsTests
    {
        [Fact]
        public void SettingsAreStoredAndReadBackThroughTheRegistry()
        {
            // Each setting joins the container it is constructed with; State sits in the child
            // container "View".
            var tool = new DravarixSettingContainer("Tool006");
            var count = new IntegerDravarixSetting("Count", tool, 3);
            var state = new TriStateDravarixSetting("State", tool.AddChildContainer("View"), CheckState.Checked);
            var caption = new StringDravarixSetting("Caption", tool, "default");
            var path = Path.GetTempFileName();

            count.Value = 7;
            state.Value = CheckState.Indeterminate;
            SettingRegistry.Save(new IniSettingsIO(path), tool);
            // Only values that differ from their default are written, so Caption is absent. Each
            // line gives the container path, then name=value, with the tri-state written in lower
            // case.
            Assert.Equal(new[] { "Tool006 Count=7", "Tool006 View State=indeterminate" }, File.ReadAllLines(path));

            count.ResetToDefault();
            state.ResetToDefault();
            SettingRegistry.Load(new IniSettingsIO(path));

            Assert.Equal(7, count.Value);
            Assert.Equal(CheckState.Indeterminate, state.Value);
            Assert.Equal("default", caption.Value);
        }

        [Theory]
        [InlineData("12", true, 12)]
        [InlineData("twelve", false, 5)]
        [InlineData("null", true, 0)]
        public void AValueStringSetsTheValueWhenItParses(string valueString, bool parses, int expected)
        {
            // The setting is added to the shared Misc container and removed at the end so that it
            // does not linger for other tests.
            var setting = new IntegerDravarixSetting("Parsed", SettingRegistry.Misc, 5);

            Assert.Equal(parses, setting.TrySetValue(valueString));
            Assert.Equal(expected, setting.Value);
            // "twelve" fails and keeps the default 5; "null" parses to 0, which is no longer the
            // default.
            Assert.Equal(expected == 5, setting.IsDefault());
            SettingRegistry.Misc.RemoveChild(setting);
        }
    }
}
