using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Dravarix.Base.Addin.Picking;
using Dravarix.Core.Interop.EventDrivenGraphics;
using Stubs.Aveva;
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

        private static IPicker CreatePicker(PickerMode mode, List<string> events)
        {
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
                handler.OnInitialize(PacketKey());
                Assert.True(picker.IsActive);
                Assert.Equal("Pick an element", picker.Prompt);
                var args = new AnyPickEventArgs();
                args.SetItem("/ZONE");
                handler.OnAnyPick(PacketKey(), args);
                handler.OnClose(PacketKey());

                Assert.Contains("!packet.elementPick('Pick an element')", HostProject.Commands);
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
                handler.OnClose(PacketKey());
                picker.StartPick();
                handler.OnInitialize(PacketKey());
                var args = new PositionPickEventArgs();
                args.SetPosition(100, 200, 300);
                handler.OnPositionPick(PacketKey(), args);

                Assert.Contains("!packet.definePosition('Pick')", HostProject.Commands);
                Assert.Equal(new[] { "started", "closed", "started", "picked " + args.Position }, events);
            });
        }
    }
}
