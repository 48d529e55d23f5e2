/*
 * Registers non-blocking pick requests with the host's event-driven graphics controller !!edgCntrl
 * and tracks them in a static dictionary keyed by packet key. Each Add method rejects a key that
 * is already tracked and then removes every existing packet, so at most one packet is tracked at a
 * time. It then records the new packet and sends one PML batch that builds an EdgPacket whose
 * callbacks call the add-in's PickEventHandler with that key. The add result is read back from a
 * PML global, and the packet is dropped again if the controller refused it.
 */
using System;
using System.Collections.Generic;
using Dravarix.Base.Utils.App;
using Dravarix.Core.PmlNet;
using Dravarix.Core.Elements;
using System.Linq;
using Aveva.Core.Database;

namespace Dravarix.Core.Interop.EventDrivenGraphics
{
    public static class PickPacketControl
    {
        #region backing fields
        /// <summary>
        /// Maps packet keys to packets; the PML callbacks pass !this.key, so GetActivePacketOrNull
        /// can find the packet a callback belongs to.
        /// </summary>
        private static readonly Dictionary<string, PickPacket> ActivePackets = new Dictionary<string, PickPacket>();
        /// <summary>
        /// PML global that receives the Boolean result of !!edgCntrl.add; for a shortcut ABC the
        /// name is !!ABCPacketAdded.
        /// </summary>
        private static string GlobalPacketAddSuccessVariable => "!!" + DravarixAddin.Shortcut + "PacketAdded";
        #endregion

        #region public members
        public static bool IsActive(PickPacket packet) => ActivePackets.ContainsKey(packet.Key);

        /// <summary>
        /// A packet whose key is already tracked throws before any PML runs.
        /// </summary>
        public static void AddAnyPick(PickPacket packet)
        {
            if (IsActive(packet))
            {
                throw new InvalidOperationException($"packet `{packet}` is already active");
            }
            RuntimeWrapper.RequirePmlNetCallableWrapperFor<NetPickEventHandler>();
            RuntimeWrapper.RequirePmlNetCallableWrapperFor<AnyPickEventArgs>();

            // Clears every tracked packet both in PML and in the dictionary, so after this call
            // the new packet is the only one tracked.
            RemoveAll();
            ActivePackets.Add(packet.Key, packet);
            // Packet_Closed drops the entry when the packet raises Closed.
            packet.Closed += Packet_Closed;

            var cmds = new List<string>
            {
                "!packet = object EdgPacket()",
                "!packet.anyPick(" + PmlCommands.EnquoteString(packet.Prompt) + ")",
                $"!packet.action = '!!{DravarixAddin.Shortcut}PickEventHandler().onAnyPick(!this.key, !this.return[1])'",
            };
            // The as-cast gives null unless AllowedElementTypes is an AvevaPickable, and then no
            // type filter commands are added.
            cmds.AddRange(GetTypeFilterCommandsFor("!packet", packet.AllowedElementTypes as AvevaPickable));
            cmds.AddRange(GetSharedPickCommandsFor("!packet", packet));

            // The whole batch runs at once; its last shared command stores the add result that
            // RemoveOnFailure reads next.
            PmlCommands.RunBatch(cmds);

            RemoveOnFailure(packet);
        }

        /// <summary>
        /// Same steps as AddAnyPick, except that the PML packet is set up with elementPick instead
        /// of anyPick.
        /// </summary>
        public static void AddElementPick(PickPacket packet)
        {
            if (IsActive(packet))
            {
                throw new InvalidOperationException($"packet `{packet}` is already active");
            }
            RuntimeWrapper.RequirePmlNetCallableWrapperFor<NetPickEventHandler>();
            RuntimeWrapper.RequirePmlNetCallableWrapperFor<AnyPickEventArgs>();

            RemoveAll();
            ActivePackets.Add(packet.Key, packet);
            packet.Closed += Packet_Closed;

            var cmds = new List<string>
            {
                "!packet = object EdgPacket()",
                "!packet.elementPick(" + PmlCommands.EnquoteString(packet.Prompt) + ")",
                $"!packet.action = '!!{DravarixAddin.Shortcut}PickEventHandler().onAnyPick(!this.key, !this.return[1])'",
            };
            cmds.AddRange(GetTypeFilterCommandsFor("!packet", packet.AllowedElementTypes as AvevaPickable));
            cmds.AddRange(GetSharedPickCommandsFor("!packet", packet));

            PmlCommands.RunBatch(cmds);

            RemoveOnFailure(packet);
        }

        /// <summary>
        /// Yields nothing for null or empty input. For ELBO and VALV, input[3] is set to the
        /// enquoted text TYPE inset ( followed by each enquoted short name, joined by a comma and a
        /// space, and a closing parenthesis.
        /// </summary>
        private static IEnumerable<string> GetTypeFilterCommandsFor(string packetVariable, AvevaPickable? typeNames)
        {
            if (typeNames == null || typeNames.Count == 0)
            {
                yield break;
            }
            var enquotedTypeNames = typeNames.Select(type => PmlCommands.EnquoteString(Normalize(type))).ToArray();
            var typeString = PmlCommands.EnquoteString("TYPE inset (" + string.Join(", ", enquotedTypeNames) + ")");
            yield return $"{packetVariable}.pickPacket.picks[1].pick.input[3] = {typeString}";
            // Contains checks the names as given, before Normalize runs.
            if (!typeNames.Contains("TUBI"))
            {
                // don't pick tubes after end conditions
                yield return $"{packetVariable}.pickPacket.picks[1].pick.input[5] = 'false'";
            }

            yield return $"{packetVariable}.pickPacket.picks[1].pick.modifiable = false";
        }

        /// <summary>
        /// Returns the database short name for a valid type name; an unknown name is logged as a
        /// warning and only uppercased.
        /// </summary>
        private static string Normalize(string typeName)
        {
            var dbType = DbElementType.GetElementType(typeName);
            if (dbType != null && dbType.IsValid)
            {
                return dbType.ShortName;
            }
            DravarixLog.Warning("Invalid type name for pick: " + typeName);
            return typeName.ToUpperInvariant();
        }

        /// <summary>
        /// Position packets use definePosition with standard graphics, call onPositionPick and get
        /// no element type filter.
        /// </summary>
        public static void AddPositionPick(PickPacket packet)
        {
            if (IsActive(packet))
            {
                throw new InvalidOperationException($"packet {packet} is already active");
            }
            RuntimeWrapper.RequirePmlNetCallableWrapperFor<NetPickEventHandler>();
            RuntimeWrapper.RequirePmlNetCallableWrapperFor<PositionPickEventArgs>();

            RemoveAll();

            ActivePackets.Add(packet.Key, packet);
            packet.Closed += Packet_Closed;

            var cmds = new List<string>
            {
                "!packet = object EdgPacket()",
                "!packet.definePosition(" + PmlCommands.EnquoteString(packet.Prompt) + ")",
                $"!packet.pickPacket.picks[1].pick.stdGraphics()",
                $"!packet.action = '!!{DravarixAddin.Shortcut}PickEventHandler().onPositionPick(!this.key, !this.return[1])'",
            };
            cmds.AddRange(GetSharedPickCommandsFor("!packet", packet));

            PmlCommands.RunBatch(cmds);

            RemoveOnFailure(packet);
        }

        /// <summary>
        /// Both description and key take packet.Key. remove is the inverse of MultiPick. The add
        /// must stay last, because its result goes into the global that RemoveOnFailure reads.
        /// </summary>
        private static IEnumerable<string> GetSharedPickCommandsFor(string packetVariable, PickPacket packet)
        {
            yield return packetVariable + ".description = " + PmlCommands.EnquoteString(packet.Key);
            yield return packetVariable + ".key = " + PmlCommands.EnquoteString(packet.Key);
            yield return packetVariable + ".remove = " + (packet.MultiPick ? "false" : "true");
            yield return $"{packetVariable}.priority = {packet.Priority}";
            yield return $"{packetVariable}.initialisation = '!!{DravarixAddin.Shortcut}PickEventHandler().onInitialize(!this.key)'";
            yield return $"{packetVariable}.close = '!!{DravarixAddin.Shortcut}PickEventHandler().onClose(!this.key)'";
            yield return $"{GlobalPacketAddSuccessVariable} = !!edgCntrl.add({packetVariable})";
        }

        /// <summary>
        /// If the add reported false, the packet is told it closed and its key is removed;
        /// Dictionary.Remove on an absent key just returns false, so it does not matter whether
        /// Packet_Closed removed it first.
        /// </summary>
        private static void RemoveOnFailure(PickPacket packet)
        {
            if (PmlCommands.GetGlobalVariableBoolean(GlobalPacketAddSuccessVariable)) return;
            packet.OnClosed();
            ActivePackets.Remove(packet.Key);
        }

        /// <summary>
        /// The sender must be a PickPacket; only its key is used.
        /// </summary>
        private static void Packet_Closed(object? sender, EventArgs e)
        {
            var packet = (PickPacket)sender!;
            ActivePackets.Remove(packet.Key);
        }

        /// <summary>
        /// Asks the controller to remove the packet by key, then drops the dictionary entry; an
        /// untracked key leaves the dictionary unchanged.
        /// </summary>
        public static void Remove(PickPacket packet)
        {
            PmlCommands.Run("!!edgCntrl.remove(" + PmlCommands.EnquoteString(packet.Key) + ")");
            ActivePackets.Remove(packet.Key);
        }

        public static PickPacket? GetActivePacketOrNull(string key)
            => ActivePackets.TryGetValue(key, out var packet) ? packet : null;

        public static void RemoveAll()
        {
            // Iterates over a copy, because Remove changes the dictionary, and changing a
            // Dictionary while enumerating its Values throws.
            foreach (var packet in ActivePackets.Values.ToArray())
            {
                Remove(packet);
            }
        }
        #endregion
    }
}
