/*
 * Event data for a pending edit: the constructor that takes a value marks it valid, and the
 * parameterless one marks it invalid and leaves Value at its default.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Dravarix.Core.Interop.WindowsForms.TextBoxes
{
    public class ValueEventArgs<T> : EventArgs
    {
        public bool IsValid { get; }

        public T Value { get; }

        [SuppressMessage("Usage", "CA1801:Remove unused parameter", Justification = "You must provide the type parameter")]
        internal ValueEventArgs() { this.IsValid = false; }

        internal ValueEventArgs(T value) { this.IsValid = true; this.Value = value; }
    }
}
