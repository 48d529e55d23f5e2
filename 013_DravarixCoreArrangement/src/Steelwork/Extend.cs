namespace Dravarix.Core.Arrangement.Steelwork
{
    /// <summary>
    /// The directions a steelwork component extends its profile towards.
    /// </summary>
    public enum Extend
    {
        Up,
        Down,
        Left,
        Right,
        Through,
        Against
    }
}
