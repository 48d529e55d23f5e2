/*
 * Exercises the guarded execution of DravarixUserControl. The Panel subclass exposes the protected
 * run methods and counts its refreshes. The tests cover re-entry, refreshing of nested controls,
 * failing actions routed to the configured error handler, and skipping all work at design time.
 */
using System;
using System.Collections.Generic;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Addin.WindowsForms;
using Xunit;

namespace Dravarix.Tests.Addin
{
    [Collection("006 Addin")]
    public class DravarixUserControlTests
    {
        /// <summary>
        /// Panel makes ExecuteAndRefresh and ExecuteWithoutRefreshAndWithoutBlock callable from the
        /// tests, and counts the calls to RefreshControl.
        /// </summary>
        private class Panel : DravarixUserControl
        {
            public int Refreshes { get; private set; }

            public override void RefreshControl() => Refreshes++;

            public void Run(Action body) => ExecuteAndRefresh(body);

            public void RunWithoutRefresh(Action body) => ExecuteWithoutRefreshAndWithoutBlock(body);
        }

        private class RecordingErrorHandler : IErrorHandler
        {
            public List<Exception> Shown { get; } = new List<Exception>();

            public void Write(string message, Exception e)
            {
            }

            /// <summary>
            /// Only Show is recorded; Write is left empty because these tests check only what is
            /// shown.
            /// </summary>
            public void Show(string message, Exception e) => Shown.Add(e);
        }

        [Fact]
        public void ExecuteAndRefreshRunsTheActionOnceAndRefreshesThePanelWithItsControls()
        {
            var panel = new Panel();
            var inner = new Panel();
            panel.Controls.Add(inner);
            var runs = new List<string>();

            // While an action runs in the inner panel, the outer panel also reports Blocked.
            // Nested runs on either panel are dropped, so runs ends up holding only "action".
            inner.Run(() =>
            {
                runs.Add("action");
                Assert.True(panel.Blocked);
                panel.Run(() => runs.Add("re-entered"));
                inner.Run(() => runs.Add("re-entered"));
            });

            Assert.Equal(new[] { "action" }, runs);
            // After the action, the outer panel and its child are each refreshed exactly once.
            Assert.Equal(1, panel.Refreshes);
            Assert.Equal(1, inner.Refreshes);
            Assert.False(panel.Blocked);
        }

        [Fact]
        public void AFailingActionIsShownAndThePanelStaysUsable()
        {
            var handler = new RecordingErrorHandler();
            AddinConfiguration.ErrorHandlerField = handler;
            var panel = new Panel();
            var error = new InvalidOperationException();

            // The thrown exception does not escape Run. It reaches the handler's Show, and the
            // panel is still refreshed and unblocked, so the second Run executes and the refresh
            // count reaches 2.
            panel.Run(() => throw error);
            var ranAfterwards = false;
            panel.Run(() => ranAfterwards = true);

            Assert.Equal(new[] { error }, handler.Shown);
            Assert.True(ranAfterwards);
            Assert.Equal(2, panel.Refreshes);
        }

        [Fact]
        public void NothingRunsInADesigner()
        {
            var panel = new Panel();
            var inner = new Panel();
            panel.Controls.Add(inner);
            Assert.False(inner.InDesignMode());
            var runs = 0;

            // Only the outer panel gets a site. The inner one still reports design mode through
            // its parent, so neither run method executes its action and nothing is refreshed.
            panel.Site = new DesignSite();
            inner.Run(() => runs++);
            inner.RunWithoutRefresh(() => runs++);

            Assert.True(inner.InDesignMode());
            Assert.Equal(0, runs);
            Assert.Equal(0, panel.Refreshes);
        }
    }
}
