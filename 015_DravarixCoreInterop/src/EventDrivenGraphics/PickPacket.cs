/*
 * Describes a single pick request, made up of a key, a prompt and the allowed element types, and
 * raises .NET events as the request starts, receives picks and closes. Both kinds of pick raise
 * the same Picked event, so subscribers tell them apart by the runtime type of the args.
 */
using System;
using Dravarix.Base.Addin.Picking;

namespace Dravarix.Core.Interop.EventDrivenGraphics
{
    /// <summary>
    /// The PickPacket represents a pick request within the .NET framework.
    /// </summary>
    public class PickPacket
    {
        public event EventHandler Started;
        public event EventHandler<PickEventArgs> Picked;
        public event EventHandler Closed;

        public PickPacket(string key, string prompt, IPickable pickables = null)
        {
            Key = key;
            Prompt = prompt;
            // Fixed at true and 1 here, and with no setters these values cannot change afterwards.
            MultiPick = true;
            Priority = 1;
            // A null pickables argument falls back to AvevaPickable.Any.
            AllowedElementTypes = pickables ?? AvevaPickable.Any;
        }

        public string Key { get; }

        public string Prompt { get; }

        public bool MultiPick { get; }

        public IPickable AllowedElementTypes { get; }

        public int Priority { get; }

        /// <summary>
        /// Internal virtual, so a subclass can change what happens on start while callers outside
        /// the assembly cannot trigger it.
        /// </summary>
        internal virtual void OnStarted()
        {
            Started?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// AnyPickEventArgs is passed where PickEventArgs is expected, so listeners receive it
        /// through the common base type.
        /// </summary>
        internal virtual void OnAnyPicked(AnyPickEventArgs eventArgs)
        {
            Picked?.Invoke(this, eventArgs);
        }

        internal virtual void OnPositionPicked(PositionPickEventArgs eventArgs)
        {
            Picked?.Invoke(this, eventArgs);
        }

        internal virtual void OnClosed()
        {
            Closed?.Invoke(this, EventArgs.Empty);
        }

        #region Overrides of Object

        /// <summary>
        /// Returns a descriptive <see cref="T:System.String"/> of the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A descriptive string.
        /// </returns>
        public override string ToString()
        {
            // For the key "abc" this returns "PickPacket(abc)".
            return $"{nameof(PickPacket)}({Key})";
        }

        #endregion
    }
}
