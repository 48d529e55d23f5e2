using System;

namespace Dravarix.Base.Utils
{
    public static class EnumUtils
    {
        /// <summary>
        /// the enum value of the name, if there is one
        /// </summary>
        public static bool TryParse<T>(string name, out T value) where T : struct
        {
            return Enum.TryParse(name, out value);
        }
    }
}
