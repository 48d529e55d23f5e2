namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     The role of <see cref="GridElevation"/>, with the members it offers.
    /// </summary>
    public interface IGridElevation : IGridPlaneOwner
    {
    }
}
