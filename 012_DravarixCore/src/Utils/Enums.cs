namespace Dravarix.Core.Utils;

using System;
using System.Collections.Generic;
using System.Linq;

public static class Enums
{
    private static void CheckForEnum<T>() where T : struct, IConvertible
    {
        // The generic constraint cannot express Enum, so this runtime check covers it; other
        // IConvertible structs such as int throw here.
        if (typeof(T).BaseType != typeof(Enum))
            throw new ArgumentException($"T ({typeof(T)}) must be of type System.Enum");
    }

    public static int Count<T>() where T : struct, IConvertible
    {
        CheckForEnum<T>();
        return Enum.GetValues(typeof(T)).Length;
    }

    public static IEnumerable<T> Items<T>(params T[] except) where T : struct, IConvertible
    {
        CheckForEnum<T>();
        // Contains on the params array is a linear scan per value; an empty except list returns
        // every value, duplicates in the enum included.
        return Enum.GetValues(typeof(T)).Cast<T>().Where(e => !except.Contains(e));
    }

    /// <summary>
    /// Converts the string to it's object representation, or throws an exception if the value does not exist.
    /// </summary>
    public static T ToEnumOf<T>(this string name, bool ignoreCase = false) where T : struct, IConvertible
    {
        return (T) Enum.Parse(typeof(T), name, ignoreCase);
    }

    public static T ToEnumOf<T>(this int value) where T : struct, IConvertible
    {
        foreach (var enumVal in Items<T>())
        {
            // Comparing as decimal covers every underlying type, signed or unsigned.
            if (value == Convert.ToDecimal(enumVal))
                return enumVal;
        }

        throw new ArgumentException($"No enum of {typeof(T)} with value `{value}` exists.");
    }

    /// <summary>
    /// This does not call CheckForEnum, so a non-enum T fails inside Enum.GetNames instead.
    /// </summary>
    public static T FindEnumOf<T>(this IEnumerable<string> candidates, T defaultReturnValue)
        where T : struct, IConvertible
    {
        var allEnumNames = Enum.GetNames(typeof(T));
        
        foreach (var candidate in candidates)
        {
            // Name matching is case sensitive and the first candidate in enumeration order wins.
            if (allEnumNames.Contains(candidate))
                return candidate.ToEnumOf<T>();
        }

        return defaultReturnValue;
    }

    /// <inheritdoc cref="IsPartlyIn{T}" />
    public static bool Contains<T>(this T enu, T other) where T : struct, IConvertible => IsPartlyIn(enu, other);
    
    /// <summary>
    /// Checks whether this enum contains and the specified <paramref name="other"/> enum. If both are multi-value
    /// enums, checks whether there is an overlap.
    /// </summary>
    public static bool IsPartlyIn<T>(this T enu, T other) where T : struct, IConvertible
    {
        var asNum = Convert.ToUInt64(enu);
        var otherAsNum = Convert.ToUInt64(other);
        // True when any bit is shared, so a zero-valued member never counts as contained, not even
        // in itself.
        return (asNum & otherAsNum) != 0;
    }
}
