namespace Dravarix.Core.Elements.Helper
{
    /// <summary>
    /// The side of a panel a <see cref="PanelWallFace"/> stands for.
    /// </summary>
    public enum PanelSide
    {
        Front,
        Back
    }
}
