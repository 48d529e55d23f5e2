namespace Dravarix.Core.PmlNet
{
    using Dravarix.Core.Elements;
    using Dravarix.Core.Elements.Admin;

    /// <summary>
    /// Provides interface for current element and catalog.
    /// </summary>
    public static class Current
    {
        /// <summary>
        /// Current element as set by Admin.
        /// </summary>
        /// <remarks>
        /// This has its own storage wrapper to prevent multiple instances for the same element.
        /// </remarks>
        public static IElement Element {
            get
            {
                return CurrentElement.Element as IElement;
            }
            set
            {
                CurrentElement.Element = value;
            }
        }

        /// <summary>
        /// Global element.
        /// </summary>
        public static IMdbElement MdbOrNull
        {
            get
            {
                var element = Aveva.Core.Database.MDB.CurrentMDB.MdbElement;
                if(element is null || !element.IsValid)
                {
                    return null;
                }
                return new MdbElement(element);
            }
        }

        /// <summary>
        /// Current module in dependency.
        /// </summary>
        public static AvevaModule Module => PmlEnvironment.AvevaModule;

        /// <summary>
        /// Major version in global.
        /// </summary>
        public static AvevaEra Era => PmlEnvironment.AvevaEra;
    }
}
