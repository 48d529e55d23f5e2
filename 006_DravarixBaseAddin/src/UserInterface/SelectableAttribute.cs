/*
 * Pairs a shown caption with the value it stands for, and both stay read-only after construction.
 */
namespace Dravarix.Core.Interop.WindowsForms.AttributeControls
{
    public class SelectableAttribute<T> : ISelectableAttribute<T>
    {
        public SelectableAttribute(string caption, T value)
        {
            Caption = caption;
            Value = value;
        }

        public string Caption { get; }

        public T Value { get; }
    }
}
