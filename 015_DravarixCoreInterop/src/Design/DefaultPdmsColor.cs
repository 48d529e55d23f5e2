namespace Dravarix.Core.Interop.Design
{
    /// <summary>
    ///     Colours of the host's colour table that graphical aids are drawn in; <see cref="Default"/> keeps the
    ///     host's aid colour.
    /// </summary>
    public enum DefaultPdmsColor
    {
        Default = 0,
        Green = 3
    }
}
