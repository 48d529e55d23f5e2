namespace Dravarix.Base.Addin.WindowsForms
{
    /// <summary>
    ///     A control that edits settings of the add-in.
    /// </summary>
    public interface ISettingControl : IDravarixControl
    {
    }
}
