using Aveva.Core.Database;
using Dravarix.Core.Elements.Admin;

namespace Dravarix.Core.PmlNet
{
	/// <summary>
	/// Static access to the current Aveva state
	/// </summary>
	public static class CurrentAveva
	{
		/// <summary>
		/// Gets the currently running MDB
		/// </summary>
		public static IMdbElement MdbOrNull
		{
			get
			{
				var m = MDB.CurrentMDB.MdbElement;

				// transform into managed object
				if (m != null && m.IsValid)
					return new MdbElement(m);

				return null;
			}
		}

		/// <summary>
		/// Gets the current module
		/// </summary>
		public static AvevaModule Module => PmlEnvironment.AvevaModule;

		/// <summary>
		/// Gets the current Aveva era
		/// </summary>
		public static AvevaEra Era => PmlEnvironment.AvevaEra;
	}
}
