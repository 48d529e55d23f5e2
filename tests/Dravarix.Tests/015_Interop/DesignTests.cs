/*
 * Tests of the add-in's design interop, run in InteropHost's own application domain, that check
 * the command text the host receives in HostProject.Commands. Each test takes the command count
 * before it acts and asserts only on what CommandsSince returns, so commands that earlier tests
 * left in the shared list do not count. The tests drive the graphical aids, the element
 * highlighter and the obsolete ModelEditor. The ModelEditor test also pumps the main window's
 * message queue, because the editor only sees the host's selection changes once that queue runs.
 */
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;
using Aveva.Core.Geometry;
using Dravarix.Base.Addin;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Interop.Design;
using Dravarix.Core.Interop.GraphicalAid;
using Stubs.Aveva;
using System.Windows.Forms;
using Xunit;
using Position = Dravarix.Base.Geometry.Position;

namespace Dravarix.Tests.Interop
{
    /// <summary>
    /// Shares the "006 Addin" xunit collection with the other interop test classes, so xunit does
    /// not run them in parallel with each other.
    /// </summary>
    [Collection("006 Addin")]
    public class DesignTests
    {
        /// <summary>
        /// Skip(count) drops the commands already sent. If 40 were recorded before, only the 41st
        /// onward are returned. This holds as long as commands are only appended in between.
        /// </summary>
        private static List<string> CommandsSince(int count) => HostProject.Commands.Skip(count).ToList();

        [Fact]
        public void AnAidIsDrawnInItsNumberAndColourAndHiddenAgain()
        {
            InteropHost.Run(() =>
            {
                InteropHost.Open();
                // The aids come from the configuration that InteropHost.Open sets up, so Open must
                // run first.
                var aids = AddinConfiguration.GraphicalAidsFunc("Test");
                var before = HostProject.Commands.Count;

                aids.DrawLine(Position.Origin, new Position(1000, 0, 0));
                aids.DrawFilledSphere(Position.Origin, 50);
                aids.DrawBox(Position.Origin, OrientationFactory.CreateWithZY(Dravarix.Base.Geometry.Direction.Up, Dravarix.Base.Geometry.Direction.North), 100, 200, 300);
                // Nothing is asserted until after Flush. The second Flush then sends the hide that
                // Clear asked for.
                aids.Flush();
                aids.Clear();
                aids.Flush();

                var sent = CommandsSince(before);
                Assert.Contains("!line.draw(1, 1, 3)", sent);
                Assert.Contains(sent, c => c.StartsWith("AID SPHERE NUMBER 1 ") && c.EndsWith(" DIA 50mm"));
                Assert.Contains("AID TRANSLUCENCY 20", sent);
                // A box of five arguments is drawn by its twelve edges, not as a filled box.
                Assert.Equal(13, sent.Count(c => c == "!line.draw(1, 1, 3)"));
                Assert.DoesNotContain(sent, c => c.StartsWith("AID BOX"));
                // The hide must be the very last command: after Clear and the second Flush nothing
                // else is sent.
                Assert.Equal("!!aidNumbers.hide(1)", sent.Last());
            });
        }

        [Fact]
        public void TheHighlighterEnhancesOnlyWhatChanges()
        {
            InteropHost.Run(() =>
            {
                var zone = InteropHost.Open();
                var site = ElementFactory.GetOrNull("/SITE");
                var highlighter = new ElementHighlighter();
                var before = HostProject.Commands.Count;

                // The first set enhances both elements. The second set keeps only /SITE, so across
                // both sets /SITE's addItem goes out twice and /ZONE's addItem and append go out
                // once each.
                highlighter.HighlightedElements = new[] { ElementFactory.GetOrNull("/ZONE"), site };
                highlighter.HighlightedElements = new[] { site };

                var sent = CommandsSince(before);
                Assert.Equal(2, sent.Count(c => c == "!comEnhance.addItem( /SITE )"));
                Assert.Single(sent, c => c == "!comEnhance.addItem( /ZONE )");
                Assert.Single(sent, c => c == "!comEnhance.enhanceList.append( /ZONE )");
                // The getter returns exactly the last set, with /ZONE dropped.
                Assert.Equal(new[] { site }, highlighter.HighlightedElements);
            });
        }

#pragma warning disable CS0618 // ModelEditor is marked obsolete, not removed
        [Fact]
        public void TheModelEditorReportsTheMovesAndTurnsOfItsElementWhileActive()
        {
            InteropHost.Run(() =>
            {
                var zone = InteropHost.Open();
                // The host command for the model editor is registered before the editor is turned
                // on.
                HostProject.AddCommand("AVEVA.View.CommandModelEditor", new Aveva.ApplicationFramework.Presentation.Command());
                var editor = new ModelEditor { WatchedElement = (IOrientedElement)ElementFactory.GetOrNull("/ZONE") };
                var events = new List<string>();
                editor.PositionChanged += (s, e) => events.Add("moved");
                editor.OrientationChanged += (s, e) => events.Add("turned");

                // Activating sends "!sel.add( /ZONE )" to the host, as asserted below.
                editor.Active = true;
                Assert.True(editor.Active);
                Assert.True(ModelEditor.IsAnyModelEditorActive);
                Assert.Contains("!sel.add( /ZONE )", HostProject.Commands);
                // Changing POS and then ORI while the editor is active gives one "moved" and then
                // one "turned", in that order.
                HostProject.Set(zone, DbAttributeInstance.POS, Aveva.Core.Geometry.Position.Create(1000, 0, 0));
                HostProject.Set(zone, DbAttributeInstance.ORI, Aveva.Core.Geometry.Orientation.Create("E IS N AND N IS W"));
                // The host (its main window up) selects the element as the editor asked, then the user selects another:
                // editing ends once the main window's queue runs.
                _ = Dravarix.Core.AvevaMainForm.Instance.Handle;
                HostProject.Select(zone);
                // Selecting the watched zone itself keeps editing on once the queue has run.
                Application.DoEvents();
                Assert.True(editor.Active);
                // Selecting the zone's owner ends editing, but only after DoEvents processes the
                // queued notification.
                HostProject.Select(zone.Owner);
                Application.DoEvents();
                Assert.False(editor.Active);
                // This move comes after deactivation and raises nothing, so the event list still
                // holds just the two earlier entries.
                HostProject.Set(zone, DbAttributeInstance.POS, Aveva.Core.Geometry.Position.Create(0, 0, 0));

                Assert.Equal(new[] { "moved", "turned" }, events);
                Assert.False(ModelEditor.IsAnyModelEditorActive);
                // Ending the edit sends modifyMode(False) to the host.
                Assert.Contains("!modelEditorState.modifyMode(False)", HostProject.Commands);
            });
        }
#pragma warning restore CS0618
    }
}
