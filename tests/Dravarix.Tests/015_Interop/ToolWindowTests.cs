/*
 * Tests of tool windows, user settings and the licence gate. A Tool placed in a PmlForm has its
 * Option check box bound by ToolConfig to OptionValue; with storing enabled, closing the window
 * writes the box's state to a file and a later window loads it into its own fresh Tool. UserConfig
 * saves and loads a small XML settings class. A failing validation result's action is shown to
 * stop at the licence check while still setting the current element.
 */
using System.IO;
using System.Windows.Forms;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Utils.App;
using Dravarix.Core.App;
using Dravarix.Core.Interop.WindowsForms;
using Dravarix.Core.PmlNet;
using Dravarix.Tests.Core;
using Dravarix.Base.Tools.Validation;
using Dravarix.Base.Tools.Validation.Checks;
using Dravarix.Core.Elements;
using Dravarix.Tests.Addin;
using Xunit;

namespace Dravarix.Tests.Interop
{
    [Collection("006 Addin")]
    public class ToolWindowTests
    {
        /// <summary>
        /// Load returns a Width of 300 when no file exists, and the file is this Filename plus
        /// ".xml" in PmlEnvironment.UserPath.
        /// </summary>
        public class Layout : UserConfig
        {
            public override string Filename => "dravarix-test015-layout";

            public int Width { get; set; } = 300;
        }
        private class Tool : PmlToolControl, IStorableTool
        {
            public Tool()
            {
                Controls.Add(Option);
            }

            public CheckBox Option { get; } = new CheckBox { Name = "Option" };

            public bool OptionValue { get; set; }

            /// <summary>
            /// Copies the stored value into the check box, the opposite direction to the binding in
            /// GetToolConfig.
            /// </summary>
            public override void RefreshControl() => Option.Checked = OptionValue;

            public ToolConfig GetToolConfig()
            {
                var config = new ToolConfig("Test015");
                // The binding writes the stored setting into OptionValue through this setter,
                // under the key "Test015" that ends up in the file name.
                config.Add(Option, value => OptionValue = value);
                return config;
            }
        }

        /// <summary>
        /// Each call uses a new Tool. With check set, the box is ticked just before closing, so the
        /// window saves it.
        /// </summary>
        private static Tool ShowAndClose(bool check)
        {
            var tool = new Tool();
            using (var form = new PmlForm { Text = "Tool" })
            {
                form.Controls.Add(tool);
                form.Show();
                // PmlForm adds the add-in's version in brackets to the title.
                Assert.Equal("Tool (" + DravarixAddin.Version + ")", form.Text);
                if (check)
                {
                    tool.Option.Checked = true;
                }

                form.Close();
            }

            return tool;
        }

        [Fact]
        public void AToolInItsWindowGetsItsSettingsBackWhenItOpensAgain()
        {
            InteropHost.Run(() =>
            {
                InteropHost.Open();
                AddinConfiguration.UserPath = Path.GetTempPath();
                // Both are statics in the shared domain. The finally block turns storing off again
                // so it does not carry into later tests.
                AddinFeatures.StoringEnabled = true;
                // The settings file carries the code of the host's project.
                var file = Path.Combine(Path.GetTempPath(), DravarixAddin.Customer + "-TST-Test015.cfg");
                // The file is deleted first so the first window starts with no stored setting.
                File.Delete(file);
                var firstLoads = 0;
                FirstFormLoadActions.Add(() => firstLoads++);
                try
                {
                    // The first tool only saves its ticked box on close; the value is not pushed
                    // back into that same tool, so its OptionValue stays false. The second, fresh
                    // tool loads true when shown.
                    Assert.False(ShowAndClose(check: true).OptionValue);
                    Assert.True(ShowAndClose(check: false).OptionValue);
                    Assert.True(File.Exists(file));
                    // The first window's actions wait behind the licence check, which fails without a licence.
                    Assert.Equal(0, firstLoads);
                }
                finally
                {
                    AddinFeatures.StoringEnabled = false;
                }
            });
        }

        [Fact]
        public void AUsersConfigurationIsReadBackFromItsFile()
        {
            InteropHost.Run(() =>
            {
                InteropHost.Open();
                File.Delete(Path.Combine(PmlEnvironment.UserPath, "dravarix-test015-layout.xml"));
                Assert.Equal(300, UserConfig.Load<Layout>().Width);

                UserConfig.Save(new Layout { Width = 640 });

                Assert.Equal(640, UserConfig.Load<Layout>().Width);
            });
        }

        [Fact]
        public void AValidationResultOpensItsToolBehindTheLicence()
        {
            InteropHost.Run(() =>
            {
                InteropHost.Open();
                var beam = ElementFactory.GetOrNull("/ZONE");
                var result = new SteelworkResult(new InvalidElementCheck(beam), Outcome.Fail, "too short");
                string message = null;
                // The handler closes the form that appears and keeps its title, so the test can
                // continue past the message.
                WinForms.WhenShown(form =>
                {
                    message = form.Text;
                    form.Close();
                });

                result.PerformAction(false);

                Assert.Equal("No valid license available", message);
                // Even though the licence check fails, the result's element becomes the current
                // element.
                Assert.Equal(beam, Base.Addin.Elements.Current.Element);
            });
        }
    }
}
