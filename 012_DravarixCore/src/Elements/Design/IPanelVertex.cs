namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     The role of <see cref="PanelVertex"/>, with the members it offers.
    /// </summary>
    internal interface IPanelVertex : IVertexLike
    {
    }
}
