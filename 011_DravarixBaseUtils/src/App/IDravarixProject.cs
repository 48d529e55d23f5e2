namespace Dravarix.Base.Utils.App
{
    /// <summary>
    ///     The project the add-in works in.
    /// </summary>
    public interface IDravarixProject
    {
        string Code { get; }

        string Name { get; }

        string Description { get; }

        /// <summary>
        ///     Name and code for display.
        /// </summary>
        string Caption { get; }
    }
}
