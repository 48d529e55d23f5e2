using Dravarix.Core.Elements.Helper;

namespace Dravarix.Dralavik.Common
{
    public static class DralavikTools
    {
        /// <summary>
        /// The type of a Dralavik catalogue part: the first two digits of its order number, the last part
        /// of its name (/DRALAVIK3.0/340012 is of type "34"); empty for a shorter name or none.
        /// </summary>
        public static string GetTypeOf(ICatSpec spec)
        {
            var name = spec?.Name ?? "";
            var code = name.Substring(name.LastIndexOf('/') + 1);
            return code.Length < 2 ? "" : code.Substring(0, 2);
        }
    }
}
