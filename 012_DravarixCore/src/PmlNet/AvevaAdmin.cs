using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Admin;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.PmlNet
{
	/// <summary>
	/// Static class to access Aveva Admin
	/// </summary>
	public static class AvevaAdmin
	{
		/// <summary>
		/// Test if module is Admin
		/// </summary>
		private static bool InAdmin { get; } = CurrentAveva.Module == AvevaModule.Admin;

		/// <summary>
		/// Team world
		/// </summary>
		public static ITeamWorld TeamWorld => InAdmin ? ElementProvider.GetOrNullWithoutWarning<ITeamWorld>("/*T") : null;

		/// <summary>
		/// All team elements in TeamWorld
		/// </summary>
		public static ICollection<ITeamElement> Teams => InAdmin ? TeamWorld.GetAllMembersOfType<ITeamElement>().ToArray() : Array.Empty<ITeamElement>();

		/// <summary>
		/// All databases
		/// </summary>
		public static ICollection<IDatabaseElement> Databases => InAdmin ? TeamWorld.GetAllMembersOfType<IDatabaseElement>().ToArray() : Array.Empty<IDatabaseElement>();

		/// <summary>
		/// MDB world
		/// </summary>
		public static IMdbWorld MdbWorld => InAdmin ? ElementProvider.GetOrNullWithoutWarning<IMdbWorld>("/*M") : null;

		/// <summary>
		/// All MDBs in MDB world
		/// </summary>
		public static ICollection<IMdbElement> Mdbs => InAdmin ? MdbWorld.GetAllMembersOfType<IMdbElement>().ToArray() : Array.Empty<IMdbElement>();

		/// <summary>
		/// Log on creation, if not in Admin
		/// </summary>
		static AvevaAdmin()
		{
			if (!InAdmin)
			{
				Base.Utils.App.DravarixLog.Warning("AvevaAdmin calls made outside Administration");
			}
		}
	}
}
