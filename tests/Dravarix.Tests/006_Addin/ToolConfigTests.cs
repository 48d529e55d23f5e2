/*
 * Checks that an IStorableTool gets its settings back when it opens again. ShowAndClose hosts a
 * new Tool in a form, optionally checks its box, then closes the form. The config file built from
 * the customer, project code P06 and tool name Test006 in the user path is deleted first, so the
 * first opening finds nothing stored.
 */
using System.IO;
using System.Windows.Forms;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Utils.App;
using Xunit;

namespace Dravarix.Tests.Addin
{
    [Collection("006 Addin")]
    public class ToolConfigTests
    {
        private class Project : IDravarixProject
        {
            public string Code => "P06";
            public string Name => "Project";
            public string Description => "";
            public string Caption => "Project (P06)";
        }

        private class Tool : DravarixToolControl, IStorableTool
        {
            public Tool()
            {
                Controls.Add(Option);
            }

            public CheckBox Option { get; } = new CheckBox { Name = "Option" };

            public bool OptionValue { get; set; }

            public override void RefreshControl() => Option.Checked = OptionValue;

            public ToolConfig GetToolConfig()
            {
                var config = new ToolConfig("Test006");
                // The config binds the Option check box and writes a restored value back through
                // OptionValue.
                config.Add(Option, value => OptionValue = value);
                return config;
            }
        }

        private static Tool ShowAndClose(bool check)
        {
            var tool = new Tool();
            using (var form = new Form())
            {
                form.Controls.Add(tool);
                form.Show();
                if (check)
                {
                    // The box is checked only after the form is shown, so the change happens
                    // during the session and closing stores true.
                    tool.Option.Checked = true;
                }

                form.Close();
            }

            return tool;
        }

        [Fact]
        public void AStorableToolGetsItsSettingsBackWhenItOpensAgain()
        {
            AddinConfiguration.UserPath = Path.GetTempPath();
            AddinConfiguration.Project = new Project();
            AddinFeatures.StoringEnabled = true;
            File.Delete(Path.Combine(Path.GetTempPath(), DravarixAddin.Customer + "-P06-Test006.cfg"));
            try
            {
                // In the first session the box is checked but OptionValue stays false, since
                // nothing was stored when it opened. The second opening reads the stored true back
                // into OptionValue.
                Assert.False(ShowAndClose(check: true).OptionValue);
                Assert.True(ShowAndClose(check: false).OptionValue);
            }
            finally
            {
                // Storing is switched off again so that other tests in the collection write no
                // config files.
                AddinFeatures.StoringEnabled = false;
            }
        }
    }
}
