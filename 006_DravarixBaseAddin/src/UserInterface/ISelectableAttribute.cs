/*
 * Pairs a value of type T with a caption describing it.
 */
namespace Dravarix.Core.Interop.WindowsForms.AttributeControls
{
    public interface ISelectableAttribute<T>
    {
        string Caption { get; }
        T Value { get; }
    }
}
