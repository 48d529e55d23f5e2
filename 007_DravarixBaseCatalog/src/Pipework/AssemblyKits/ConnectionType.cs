namespace Dravarix.Base.Catalog.Pipework.AssemblyKits
{
    /// <summary>
    /// Defines the different types of connection.
    /// </summary>
    public enum ConnectionType
    {
        /// <summary>
        /// Defines an single connection.
        /// </summary>
        Single = 0,

        /// <summary>
        /// Defines a double connection.
        /// </summary>
        Double = 1,
        
        /// <summary>
        /// Defines a 'UBolt' connection.
        /// </summary>
        UBolt =2,

        /// <summary>
        /// Defines an adapter, which accepts parts from from different manufacturers.
        /// </summary>
        Adapter = 3,

        /// <summary>
        /// Guarantees the use of the ending-specific brick.
        /// </summary>
        GetByEnding = 4,
    }
}
