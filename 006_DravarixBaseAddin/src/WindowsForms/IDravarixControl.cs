namespace Dravarix.Base.Addin.WindowsForms
{
    /// <summary>
    ///     A control that shows values of the add-in: it is refreshed from them after each action
    ///     and ignores its own events while it is blocked.
    /// </summary>
    public interface IDravarixControl
    {
        bool Blocked { get; set; }

        /// <summary>
        ///     Updates the shown values from the values they represent.
        /// </summary>
        void RefreshControl();
    }
}
