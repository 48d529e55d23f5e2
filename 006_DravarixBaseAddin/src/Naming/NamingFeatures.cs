/*
 * Global on/off switches for naming features. Each switch starts false and any caller can change
 * it.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Addin.Naming
{
    public static class NamingFeatures
    {
        public static bool WithPipeworkAutoNaming { get; set; } = false;
        public static bool WithSteelworkAutoNaming { get; set; } = false;
        public static bool WithPipeworkCustomNaming { get; set; } = false;
        public static bool WithSubAttas { get; set; } = false;
    }
}
