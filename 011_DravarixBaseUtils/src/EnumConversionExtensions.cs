using System;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Utils
{
    /// <summary>
    ///     Converts stored names and numbers back to enum values.
    /// </summary>
    public static class EnumConversionExtensions
    {
        /// <summary>
        ///     The enum value of the name; throws if there is none.
        /// </summary>
        public static T ToEnum<T>(this string name, bool ignoreCase = false) where T : struct, IConvertible
        {
            return (T) Enum.Parse(typeof(T), name, ignoreCase);
        }

        /// <summary>
        ///     The enum value of the name, or the default value if there is none.
        /// </summary>
        public static T ToEnum<T>(this string name, T defaultValue, bool ignoreCase = false, bool warn = true) where T : struct, IConvertible
        {
            if (name != null && Enum.TryParse(name, ignoreCase, out T value))
            {
                return value;
            }

            if (warn)
            {
                DravarixLog.Warning($"»{name}« is no {typeof(T).Name}; {defaultValue} is used instead.");
            }

            return defaultValue;
        }

        public static T ToEnum<T>(this int value) where T : struct, IConvertible
        {
            return (T) Enum.ToObject(typeof(T), value);
        }

        /// <summary>
        ///     The enum value of the number, or of the default number if the number is no value of the enum.
        /// </summary>
        public static T ToEnum<T>(this int value, int defaultValue) where T : struct, IConvertible
        {
            return (Enum.IsDefined(typeof(T), value) ? value : defaultValue).ToEnum<T>();
        }
    }
}
