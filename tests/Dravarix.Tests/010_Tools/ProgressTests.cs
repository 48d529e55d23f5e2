/*
 * Tests CatalogLoader, which runs a list of steps while a progress form shows the current caption.
 * A failing step stops the run and shows an error form. The class shares the "006 Addin"
 * collection so its tests run one after another with the other tests that set AddinConfiguration
 * and open forms. The constructor makes GetMainWindow return null before every test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Addin;
using Dravarix.Base.Tools;
using Dravarix.Base.Tools.WindowsForms.ProgressControls;
using Dravarix.Tests.Addin;
using Xunit;

namespace Dravarix.Tests.Tools
{
    [Collection("006 Addin")]
    public class ProgressTests
    {
        public ProgressTests()
        {
            AddinConfiguration.GetMainWindow = () => null;
        }

        [Fact]
        public void CatalogLoaderRunsEveryStepInTheProgressDialog()
        {
            var run = new List<string>();
            var captions = new List<string>();
            IStep Step(string caption, int weight) => new ActionStep(caption, () =>
            {
                run.Add(caption);
                // While a step runs, the last open form's single label must read the step caption
                // followed by "...".
                captions.Add(Application.OpenForms.Cast<Form>().Last().Controls.OfType<Label>().Single().Text);
            }, weight);

            CatalogLoader.Run(new[] { Step("Profiles", 1), Step("Bricks", 3) });

            Assert.Equal(new[] { "Profiles", "Bricks" }, run);
            Assert.Equal(new[] { "Profiles...", "Bricks..." }, captions);
            // After the run, no form may remain visible.
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Visible);
        }

        [Fact]
        public void AFailingStepStopsTheLoadingWithAnErrorMessage()
        {
            var run = new List<string>();
            string message = null;
            // The next form shown is the error message; its title is recorded and it is closed at
            // once, so the run can go on.
            WinForms.WhenShown(form =>
            {
                message = form.Text;
                form.Close();
            });

            Assert.Throws<InvalidOperationException>(() => CatalogLoader.Run(new IStep[]
            {
                new ActionStep("Profiles", () => run.Add("Profiles")),
                new ActionStep("Bricks", () => throw new InvalidOperationException("broken")),
                new ActionStep("Norms", () => run.Add("Norms"))
            }));

            // The step after the failure never runs, and the exception reaches the caller.
            Assert.Equal(new[] { "Profiles" }, run);
            Assert.Equal("Loading failed", message);
            // Forms still open are closed so they do not carry over into later tests of the
            // collection.
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
        }
    }
}
