namespace Dravarix.Core.Interop.EventDrivenGraphics
{
    /// <summary>
    ///     What a pick packet lets the user pick, e.g. the element types of an <see cref="AvevaPickable"/>.
    /// </summary>
    public interface IPickable
    {
    }
}
