namespace Dravarix.Base.Catalog.PipeSupport
{
    /// <summary>
    /// Defines the different connection modes.
    /// </summary>
    public enum ConnectMode
    {
        /// <summary>
        /// Moves the PipeSupport to the connected element.
        /// </summary>
        Move,

        /// <summary>
        /// Asks the user for free placement or a move to the target element.
        /// </summary>
        Ask,

        /// <summary>
        /// Ignores the position of the element - stays at it's position. 
        /// </summary>
        Remain,
    }
}
