namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     The role of <see cref="SheetNote"/>, with the members it offers.
    /// </summary>
    public interface ISheetNote : INoteLike
    {
    }
}
