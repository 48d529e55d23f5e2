namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     The role of <see cref="Vertex"/>, with the members it offers.
    /// </summary>
    internal interface IVertex : IVertexLike
    {
    }
}
