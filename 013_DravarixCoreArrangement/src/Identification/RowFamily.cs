/*
 * Reduces a chain of identifiers, including nested RowIdentifiers, to the ordered array of their
 * families, and exposes that sequence's shortcuts, descriptions and the families that have a
 * picture factory. Every constructor ends in the IFamily sequence constructor, which snapshots the
 * families and precomputes the hash. Equality is an order-sensitive comparison of families, so a
 * RowFamily also equals a plain IEnumerable<IFamily> holding the same families in the same order.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Arrangement.Identification
{
    /// <summary>
    /// A combined directed graph, which represents the sequence in which the brickRows
    /// have been created. It can be used to create an <see cref="LazyStringArray"/>,
    /// which is matched against a LazyRowPath-string.
    /// </summary>
    public class RowFamily
    {
        private IFamily[] Families { get; }
        
        public bool IsEmpty { get; }

        private int HashCode { get; }
        
        public LazyStringArray Shortcuts { get; }

        public LazyStringArray Descriptions { get; }
        
        public IFamily[] GetPicturedFamilies { get; }

        #region Constructing

        internal RowFamily(params IIdentifier[] identifiers) : this(identifiers, true)
        {
        }

        /// <summary>
        /// A null rowIdentifier yields an empty row instead of throwing.
        /// </summary>
        internal RowFamily(RowIdentifier rowIdentifier, bool warnOnEmpty) :
            this(rowIdentifier?.Identifiers ?? new IIdentifier[0], warnOnEmpty)
        {
        }

        public RowFamily(IEnumerable<IIdentifier> identifiers, bool warnOnEmpty) : this(Combine(identifiers), warnOnEmpty)
        {
        }

        public RowFamily(params IFamily[] families) : this(families, true)
        {
        }
        
        public RowFamily(IEnumerable<IFamily> families, bool warnOnEmpty)
        {
            // ToArray snapshots the input, so later changes to the source sequence leave this row
            // and its cached hash unchanged.
            Families = families.ToArray();
            IsEmpty = Families.Length == 0;
            if (warnOnEmpty && IsEmpty)
            {
                PmlLog.Debug("Combined Family Identifier is empty");
            }
            HashCode = GetHashCodeFor(Families);
            // The lazy arrays read Families only when evaluated; null or empty descriptions are
            // skipped, so Descriptions can be shorter than Shortcuts.
            Shortcuts = new LazyStringArray(() => Families.Select(f => f.Shortcut));
            Descriptions = new LazyStringArray(() => Families.Select(f => f.Description)
                                                               .Where(d => !string.IsNullOrEmpty(d)));
            GetPicturedFamilies = Families.Where(f => !(f.GetPic is null)).ToArray();
        }

        /// <summary>
        /// Null entries are skipped and each RowIdentifier is expanded recursively in place, so [A,
        /// Row(B, C), D] yields the families of A, B, C, D.
        /// </summary>
        private static IEnumerable<IFamily> Combine(IEnumerable<IIdentifier> identifiersOrNulls)
        {
            foreach (var identifier in identifiersOrNulls)
            {
                if (identifier == null)
                {
                    continue;
                }
                if (identifier is RowIdentifier rid)
                {
                    foreach (var f in Combine(rid.Identifiers)) yield return f;
                    continue;
                }
                yield return identifier.Family;
            }
        }

        #endregion

        #region Equatable <see cref="IIdentifier"/>, but has a different hashcode
        
        public override bool Equals(object obj)
        {
            if (obj is RowFamily family)
            {
                return Equals(family.Families);
            }

            if (obj is IEnumerable<IFamily> families)
            {
                return Equals(families);
            }

            return false;
        }
        
        private bool Equals(IEnumerable<IFamily> families) => Families.SequenceEqual(families);

        public override int GetHashCode() => HashCode;

        /// <summary>
        /// An empty sequence hashes to 0; Family hashes by shortcut only, so equal sequences get
        /// equal hashes.
        /// </summary>
        private static int GetHashCodeFor(IEnumerable<IFamily> families)
        {
            int result = 0;
            foreach (var item in families)
            {
                result = CombineHashCodes(result, item.GetHashCode());
            }
            return result;
        }

        /// <summary>
        /// Using small hashcodes for small sets (for performance).
        /// <br/>https://docs.microsoft.com/en-us/dotnet/framework/data/adonet/sql/linq/how-to-implement-an-id-comparer
        /// </summary>
        private static int CombineHashCodes(int h1, int h2)
        {
            // (h1 << 5) + h1 is h1 times 33, then XORed with the next hash: h1 = 1, h2 = 2 gives
            // 33 ^ 2 = 35. Order matters, so swapped families usually hash differently.
            return ((h1 << 5) + h1) ^ h2;
        }

        public override string ToString() => Shortcuts.GetWith("-");
        
        #endregion

    }
}
