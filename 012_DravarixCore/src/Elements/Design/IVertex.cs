namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     The role of <see cref="Vertex"/>, with the members it offers.
    /// </summary>
    public interface IVertex : IVertexLike
    {
    }
}
