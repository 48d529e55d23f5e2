/*
 * Builds an ordered list of families from identifiers or families and gives it value equality.
 * Identifier input is flattened: nulls are dropped and nested row identifiers are expanded in
 * place. Equality and hashing see only the resulting sequence, and the hash is computed once in
 * the constructor from the copied array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Identification
{
	public class RowFamily
	{
		#region Construction

		internal RowFamily(RowIdentifier rowIdentifier)
			: this(rowIdentifier?.Identifiers ?? Array.Empty<IIdentifier>())
		{
		}

		internal RowFamily(params IIdentifier[] identifiers)
			: this(identifiers.AsEnumerable())
		{
		}

		public RowFamily(IEnumerable<IIdentifier> identifiers)
			: this(Combine(identifiers))
		{
		}

		/// <summary>
		/// Recursive and lazy, it replaces each row identifier with the families of its own
		/// identifiers, depth first and in order; any other identifier contributes its Family.
		/// </summary>
		private static IEnumerable<IFamily> Combine(IEnumerable<IIdentifier> identifiersOrNulls)
		{
			foreach (var id in identifiersOrNulls)
			{
				if (id != null)
				{
					if (id is RowIdentifier rowIdentifier)
					{
						foreach (IFamily f in Combine(rowIdentifier.Identifiers))
						{
							yield return f;
						}
					}
					else
					{
						yield return id.Family;
					}
				}
			}
		}

		public RowFamily(params IFamily[] families)
			: this(families.AsEnumerable())
		{
		}

		public RowFamily(IEnumerable<IFamily> families)
		{
			// The sequence is copied once, so the hash, the string arrays and equality all use the
			// same fixed order.
			Families = families.ToArray();
			HashCode = GetHashCodeFor(Families);
			Shortcuts = new LazyStringArray(() => Families.Select(f => f.DravarixId));
			Descriptions = new LazyStringArray(() => Families.Select(f => f.Caption).Where(d => !string.IsNullOrEmpty(d)));
			GetPicturedFamilies = Families.Where(f => f.GetPic != null).ToArray();
		}

		#endregion

		#region Properties

		public IFamily[] Families { get; }

		private int HashCode { get; }

		public LazyStringArray Shortcuts { get; }

		public LazyStringArray Descriptions { get; }

		public IFamily[] GetPicturedFamilies { get; }

		#endregion

		#region Equality

		private static int GetHashCodeFor(IEnumerable<IFamily> families)
		{
			int hashCode = 0;
			foreach (IFamily family in families)
			{
				hashCode = CombineHashCodes(hashCode, family.GetHashCode());
			}

			return hashCode;
		}

		/// <summary>
		/// Example: for hashes 3 then 7, the first step gives 3, then (3*33)^7 = 99^7 = 100, so
		/// order changes the result.
		/// </summary>
		private static int CombineHashCodes(int h1, int h2)
		{
			return ((h1 << 5) + h1) ^ h2;
		}

		public override bool Equals(object obj)
		{
			if (obj is RowFamily r)
			{
				return Equals(r.Families);
			}

			if (obj is IEnumerable<IFamily> families)
			{
				return Equals(families);
			}

			return false;
		}

		private bool Equals(IEnumerable<IFamily> families)
		{
			// The comparison is element by element, so the same families in another order are
			// unequal.
			return Families.SequenceEqual(families);
		}

		public override int GetHashCode()
		{
			return HashCode;
		}

		#endregion

		#region Presentation

		public override string ToString()
		{
			// The family ids are joined with hyphens.
			return Shortcuts.GetWith("-");
		}

		#endregion
	}
}
