/*
 * Tests of pickers from Picking.CreatePicker. A picker sends PML to define a pick packet, and the
 * test plays the host by calling NetPickEventHandler with the packet key parsed from the latest
 * "!packet.key = " command. The order each test follows is StartPick (or a linked check box), then
 * OnInitialize, then a pick or none, then OnClose. The picker's Started, Picked and Closed events
 * are recorded as strings, so whole sequences can be compared. Because every StartPick sends a new
 * key, PacketKey uses Last to read the current one.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Dravarix.Base.Addin.Picking;
using Dravarix.Core.Interop.EventDrivenGraphics;
using Stubs.Aveva;
using System.Windows.Forms;
using Xunit;

namespace Dravarix.Tests.Interop
{
    [Collection("006 Addin")]
    public class PickingTests
    {
        /// <summary>
        ///     The key of the last pick packet the picker handed to the host's event-driven graphics.
        /// </summary>
        private static string PacketKey() =>
            HostProject.Commands.Last(c => c.StartsWith("!packet.key = ")).Split('\'')[1];

        /// <summary>
        /// For each Picked event, the entry is "picked " plus the item's name or, when there is no
        /// item, the position's text. If both are null, the entry is just "picked ".
        /// </summary>
        private static IPicker CreatePicker(PickerMode mode, List<string> events)
        {
            // The last argument is the prompt used when StartPick gets none: the position test
            // expects definePosition('Pick').
            var picker = Picking.CreatePicker(new Container(), mode, "Test", "Pick");
            picker.Started += (s, e) => events.Add("started");
            picker.Picked += (s, e) => events.Add("picked " + (e.Item?.Name ?? e.Position?.ToString()));
            picker.Closed += (s, e) => events.Add("closed");
            return picker;
        }

        [Fact]
        public void TheHostsElementPickReachesThePicker()
        {
            InteropHost.Run(() =>
            {
                InteropHost.Open();
                var events = new List<string>();
                var picker = CreatePicker(PickerMode.Element, events);

                picker.StartPick("Pick an element");
                var handler = new NetPickEventHandler();
                // The key is read only after StartPick has sent it. The handler must be
                // initialised before any pick is passed to it.
                handler.OnInitialize(PacketKey());
                Assert.True(picker.IsActive);
                Assert.Equal("Pick an element", picker.Prompt);
                var args = new AnyPickEventArgs();
                args.SetItem("/ZONE");
                handler.OnAnyPick(PacketKey(), args);
                // Closing after a pick raises "closed" and leaves the picker inactive.
                handler.OnClose(PacketKey());

                Assert.Contains("!packet.elementPick('Pick an element')", HostProject.Commands);
                // The host starts the packet by calling the handler with the key the packet was added under.
                Assert.Contains(HostProject.Commands, c => c.StartsWith("!packet.initialisation = ") && c.EndsWith("PickEventHandler().onInitialize(!this.key)'"));
                Assert.Equal(new[] { "started", "picked /ZONE", "closed" }, events);
                Assert.False(picker.IsActive);
            });
        }

        [Fact]
        public void ACancelledPositionPickPicksNothingAndTheNextOneItsPosition()
        {
            InteropHost.Run(() =>
            {
                InteropHost.Open();
                var events = new List<string>();
                var picker = CreatePicker(PickerMode.Position, events);
                var handler = new NetPickEventHandler();

                picker.StartPick();
                handler.OnInitialize(PacketKey());
                // Closing without a pick raises only "closed", with no "picked" entry.
                handler.OnClose(PacketKey());
                picker.StartPick();
                // The second StartPick sent a new key, and PacketKey picks it up because it takes
                // the last key line.
                handler.OnInitialize(PacketKey());
                var args = new PositionPickEventArgs();
                args.SetPosition(100, 200, 300);
                handler.OnPositionPick(PacketKey(), args);

                Assert.Contains("!packet.definePosition('Pick')", HostProject.Commands);
                // The position pick has no item, so the event text is the position's own ToString.
                Assert.Equal(new[] { "started", "closed", "started", "picked " + args.Position }, events);
            });
        }

        [Fact]
        public void ALinkedCheckBoxStartsThePickAndShowsItUntilTheHostClosesIt()
        {
            InteropHost.Run(() =>
            {
                InteropHost.Open();
                var events = new List<string>();
                var picker = CreatePicker(PickerMode.BuildingElement, events);
                var checkBox = new CheckBox();
                picker.LinkCheckBox(checkBox);
                var handler = new NetPickEventHandler();

                // Checking the linked box starts the pick, which raises "started".
                checkBox.Checked = true;
                handler.OnInitialize(PacketKey());
                Assert.True(picker.IsActive);
                handler.OnClose(PacketKey());

                // A building element pick gives the host the building types to pick from.
                Assert.Contains(HostProject.Commands, c => c.StartsWith("!packet.pickPacket.picks[1].pick.input[3] = 'TYPE inset ("));
                // The host closed the pick without one, so there is no "picked" entry, and the
                // close also unchecks the box.
                Assert.Equal(new[] { "started", "closed" }, events);
                Assert.False(checkBox.Checked);
                Assert.False(picker.IsActive);
            });
        }
    }
}
