using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Core.Arrangement.Combinatorics
{
    /// <summary>
    /// Defines catalog states for pipe supports.
    /// </summary>
    public static class PackageProperties
    {
        /// <summary>
        /// Gets the property marking invalid packages.
        /// </summary>
        public static IPresentProperty Invalid { get; } = new PresentProperty("Invalid Package", null);
    }
}
