using System;

namespace Dravarix.Base.Catalog.Listing
{
    /// <summary>
    /// Defines the mode for enumerating descriptions.
    /// </summary>
    [Flags]
    public enum EnumerationMode
    {

        /// <summary>
        /// enumerates with numbers or letters...
        /// </summary>
        Split = 1,

        /// <summary>
        /// enumerates only with numbers.
        /// </summary>
        OnlyNumbers = 2,

        /// <summary>
        /// enumerates only with letters.
        /// </summary>
        OnlyLetters = 3,

        OnlyNumbersNoReset = 4,

        OnlyNumbersNextTen = 5,

        SplitNoReset = 6,
    }
}
