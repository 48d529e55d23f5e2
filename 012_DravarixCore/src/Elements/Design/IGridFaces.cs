namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     The role of <see cref="GridFaces"/>, with the members it offers.
    /// </summary>
    public interface IGridFaces : IGridPlaneOwner
    {
    }
}
