/*
 * Identifies a p-line by an id text and a model axis; the one-argument constructor uses the axis
 * name as the id.
 */
using System;

namespace Dravarix.Base.Catalog.Elements.Helper
{
	public class PLineIdentifier : IPLineIdentifier, IEquatable<IPLineIdentifier>
	{
		public PLineIdentifier(ModelAxis pLineAxis)
		{
			PLineId = pLineAxis.ToString();
			PLineAxis = pLineAxis;
		}

		public PLineIdentifier(string pLineId, ModelAxis pLineAxis)
		{
			PLineId = pLineId;
			PLineAxis = pLineAxis;
		}

		public string PLineId { get; }

		public ModelAxis PLineAxis { get; }

		private bool Equals(PLineIdentifier other)
		{
			return PLineId == other.PLineId && PLineAxis == other.PLineAxis;
		}

		/// <summary>
		/// Equality needs the same concrete class plus a matching id and axis, so other
		/// IPLineIdentifier implementations never compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			if (ReferenceEquals((object) this, obj))
				return true;
			PLineIdentifier other = obj as PLineIdentifier;
			if ((object) other == null)
				return false;
			return Equals(other);
		}

		public bool Equals(IPLineIdentifier obj)
		{
			return Equals((object) obj);
		}

		public override int GetHashCode()
		{
			// Hashes only the id; this stays consistent because equal instances always share their
			// id.
			return this.PLineId?.GetHashCode() ?? 0;
		}

		public override string ToString()
		{
			return this.PLineId;
		}
	}
}
