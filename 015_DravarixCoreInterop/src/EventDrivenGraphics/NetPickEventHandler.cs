/*
 * Receives pick callbacks from PML and forwards each one to the packet control registered under
 * the given key. Each of the four callbacks resolves the packet control afresh by key and runs its
 * body inside the shared exception wrapper. When no active packet matches the key, the callback
 * does nothing.
 */
using Dravarix.Core.Exceptions;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Interop.EventDrivenGraphics
{
    /// <summary>
    /// Entry point for the PML pick events
    /// This adapter forwards the events to the .NET event framework
    /// </summary>
    public class NetPickEventHandler : IPmlNetWrappable
    {
        /// <summary>
        /// Parameterless and PML-callable so the PML side can create the handler before wiring up
        /// its callbacks.
        /// </summary>
        [PmlNetCallable]
        public NetPickEventHandler()
        {
            // nothing to do
        }

        #region PmlNet interface

        /// <summary>
        /// Left empty because the handler holds no state to copy.
        /// </summary>
        [PmlNetCallable]
        public void Assign(NetPickEventHandler other)
        {
            // nothing to do
        }

        #endregion

        #region Methods to be used within the PML3D event framework

        [PmlNetCallable]
        public void OnInitialize(string packetKey)
        {
            AvevaExceptionHandling.WrapPmlException(() =>
            {
                // The lookup happens on every call rather than being cached, so the packet that
                // receives the event is whichever one is active for this key at that moment.
                var packetControl = PickPacketControl.GetActivePacketOrNull(packetKey);
                // With an unknown or inactive key the null-conditional call skips the forward, and
                // the event is dropped without an error.
                packetControl?.OnStarted();
            });
        }

        [PmlNetCallable]
        public void OnAnyPick(string packetKey, AnyPickEventArgs args)
        {
            AvevaExceptionHandling.WrapPmlException(() =>
            {
                var packetControl = PickPacketControl.GetActivePacketOrNull(packetKey);
                // Forwards the args unchanged, without inspecting or copying them.
                packetControl?.OnAnyPicked(args);
            });
        }

        [PmlNetCallable]
        public void OnPositionPick(string packetKey, PositionPickEventArgs args)
        {
            AvevaExceptionHandling.WrapPmlException(() =>
            {
                var packetControl = PickPacketControl.GetActivePacketOrNull(packetKey);
                packetControl?.OnPositionPicked(args);
            });
        }

        [PmlNetCallable]
        public void OnClose(string packetKey)
        {
            AvevaExceptionHandling.WrapPmlException(() =>
            {
                var packetControl = PickPacketControl.GetActivePacketOrNull(packetKey);
                packetControl?.OnClosed();
            });
        }

        #endregion
    }
}
