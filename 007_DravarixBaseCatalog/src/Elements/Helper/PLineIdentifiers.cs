/*
 * Shared identifier instances, one for each of the fourteen model axes listed, each using the axis
 * name as its id. Because PLineIdentifier compares by id and axis, a newly made identifier for the
 * same axis equals the matching field.
 */
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Elements.Helper
{
	public static class PLineIdentifiers
	{
		/// <summary>
		/// Static readonly fields are set once when the type initialises and are then shared by
		/// every caller. Reassigning one is impossible, but callers should use these rather than
		/// new instances only for convenience, since equality does not depend on identity.
		/// </summary>
		public static readonly IPLineIdentifier TOS = (IPLineIdentifier) new PLineIdentifier(ModelAxis.TOS);
		public static readonly IPLineIdentifier BOS = (IPLineIdentifier) new PLineIdentifier(ModelAxis.BOS);
		public static readonly IPLineIdentifier NAR = (IPLineIdentifier) new PLineIdentifier(ModelAxis.NAR);
		public static readonly IPLineIdentifier NAL = (IPLineIdentifier) new PLineIdentifier(ModelAxis.NAL);
		public static readonly IPLineIdentifier NAGG = (IPLineIdentifier) new PLineIdentifier(ModelAxis.NAGG);
		public static readonly IPLineIdentifier NASS = (IPLineIdentifier) new PLineIdentifier(ModelAxis.NASS);
		public static readonly IPLineIdentifier NAAA = (IPLineIdentifier) new PLineIdentifier(ModelAxis.NAAA);
		public static readonly IPLineIdentifier NAMM = (IPLineIdentifier) new PLineIdentifier(ModelAxis.NAMM);
		public static readonly IPLineIdentifier NA = (IPLineIdentifier) new PLineIdentifier(ModelAxis.NA);
		public static readonly IPLineIdentifier NB = (IPLineIdentifier) new PLineIdentifier(ModelAxis.NB);
		public static readonly IPLineIdentifier NC = (IPLineIdentifier) new PLineIdentifier(ModelAxis.NC);
		public static readonly IPLineIdentifier ND = (IPLineIdentifier) new PLineIdentifier(ModelAxis.ND);
		public static readonly IPLineIdentifier NARO = (IPLineIdentifier) new PLineIdentifier(ModelAxis.NARO);
		public static readonly IPLineIdentifier NALO = (IPLineIdentifier) new PLineIdentifier(ModelAxis.NALO);
	}
}
