/*
 * Combines several identifiers into one flat, ordered key for a row, and derives equality, hashing
 * and string forms from that sequence. Nested row identifiers are expanded and nulls dropped at
 * construction, and the hash is computed once from the result. LazyStringArray fetches the
 * descriptions only on first use and caches each joined string per separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Arrangement.Identification
{
    public class RowIdentifier
    {
        public RowIdentifier(params IIdentifier[] identifiers) : this(identifiers, true) { }

        public RowIdentifier(IEnumerable<IIdentifier> identifiers, bool warnOnEmpty)
        {
            // Flattening happens before IsEmpty and the hash are computed, so both reflect the
            // combined sequence.
            Identifiers = Combine(identifiers).ToArray();
            IsEmpty = Identifiers.Length == 0;
            if (warnOnEmpty && IsEmpty)
                Dravarix.Core.PmlNet.PmlLog.Debug("Combined Row Identifier is empty");
            HashCode = GetHashCodeFor(Identifiers);
            RowFamily = new RowFamily(this, warnOnEmpty);
            Descriptions = new LazyStringArray(() => Identifiers.Select(i => i.Description));
        }

        private static IEnumerable<IIdentifier> Combine(IEnumerable<IIdentifier> identifiersOrNulls)
        {
            foreach (var identifierOrNull in identifiersOrNulls)
            {
                switch (identifierOrNull)
                {
                    case null:
                        continue;
                    case RowIdentifier childRowIdentifier:
                        // Nested identifiers are expanded recursively, so (A, (B, C), null) yields
                        // A, B, C.
                        foreach (var identifier in Combine(childRowIdentifier.Identifiers)) yield return identifier;
                        break;
                    default:
                        yield return identifierOrNull;
                        break;
                }
            }
        }

        bool Equals(IEnumerable<IIdentifier> identifiers) => Identifiers.SequenceEqual(identifiers);

        public override bool Equals(object obj)
        {
            switch (obj)
            {
                case RowIdentifier rowIdentifier:
                    return Equals(rowIdentifier.Identifiers);
                // Equality depends on order, and any identifier sequence in the same order
                // compares equal, not only another row identifier.
                case IEnumerable<IIdentifier> identifiers:
                    return Equals(identifiers);
                default:
                    return false;
            }
        }

        public override int GetHashCode() => HashCode;

        static int GetHashCodeFor(IEnumerable<IIdentifier> identifiers) => identifiers.Aggregate(0, (c, i) => CombineHashCodes(c, i.GetHashCode()));

        /// <summary>
        /// Each step multiplies by 33 and xors the next hash: from 0 with hashes 5 then 7 it gives
        /// 5, then 165 xor 7 = 162.
        /// </summary>
        static int CombineHashCodes(int h1, int h2) => ((h1 << 5) + h1) ^ h2;

        string _keys;
        internal IIdentifier[] Identifiers { get; }

        public bool IsEmpty { get; }

        private int HashCode { get; }

        public RowFamily RowFamily { get; }

        /// <summary>
        /// Joined with # on first access and cached; the identifiers do not change after
        /// construction, so the cached string stays valid.
        /// </summary>
        public string Keys => _keys ?? (_keys = string.Join("#", Identifiers.Select(i => i.Key).ToArray()));

        public LazyStringArray Descriptions { get; }

        public override string ToString() => Descriptions.GetWith("-");
    }

    public class LazyStringArray
    {
        private string[] _strings;

        private Func<IEnumerable<string>> FillFunction { get; }

        private string[] Strings => _strings ?? (_strings = FillFunction().ToArray());

        private Dictionary<string, string> CachedResults { get; } = new Dictionary<string, string>();

        public LazyStringArray(Func<IEnumerable<string>> fillFunction)
        {
            FillFunction = fillFunction;
        }

        public string GetWith(string seperator)
        {
            // Repeated calls with the same separator reuse the joined string, and the descriptions
            // themselves are fetched only once through Strings.
            if (CachedResults.TryGetValue(seperator, out var result)) return result;
            result = string.Join(seperator, Strings);
            CachedResults[seperator] = result;
            return result;
        }
    }
}
