using Dravarix.Base.Addin;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Admin;
using Dravarix.Core.PmlNet;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Setup
{
	/// <summary>
	/// Static helper methods to check if settings databases are configured conveniently
	/// </summary>
	public static class SettingCheck
	{
		/// <summary>
		/// Customer plus addin shortcut descriptions for settings databases
		/// which are captured by default
		/// </summary>
		public static ICollection<string> UsualSettingDbDescriptions { get; } = new List<string> {
			$"{Base.Utils.App.DravarixAddin.Customer.ToUpperInvariant()} Settings Database from {Base.Utils.App.DravarixAddin.Shortcut.ToUpperInvariant()} project."
		};

		/// <summary>
		/// Settings database numbers which are captured by default
		/// </summary>
		public static ICollection<int> UsualSettingDbNumbers { get; } = new List<int>();

		/// <summary>
		/// Find setting databases in given list of candidates
		/// </summary>
		/// <param name="candidates">
		/// Candidate databases; only catalog databases are considered
		/// </param>
		/// <returns></returns>
		public static IEnumerable<IDatabaseElement> FindSettingsDatabases(IList<IDatabaseElement> candidates)
		{
			candidates = candidates.Where(c => c.AvevaDbType == AvevaDbType.Catalog).ToList();

			foreach (var desc in UsualSettingDbDescriptions)
			{
				var db = candidates.FirstOrDefault(c => c.Description.StartsWith(desc));
				if (db != null)
				{
					yield return db;
					candidates.Remove(db);
				}
			}

			foreach (var number in UsualSettingDbNumbers)
			{
				var db = candidates.FirstOrDefault(c => c.Number == number);
				if (db != null)
				{
					yield return db;
					candidates.Remove(db);
				}
			}
		}

		/// <summary>
		/// Check setting databases of current project
		/// </summary>
		/// <returns></returns>
		public static LogSummary CheckSettingDatabasesInProject()
		{
			var result = new LogSummary();
			result.AddBlock("Check available setting databases", 2);

			ICollection<IDatabaseElement> avaiableDatabases = FindSettingsDatabases(AvevaAdmin.Databases.ToList()).ToArray();

			if (avaiableDatabases.Count == 0)
			{
				result.AddBlock("No setting database found", 0);
				return result;
			}

			if (avaiableDatabases.Count > 1)
			{
				result.AddBlock("Warning: Multiple setting databases found. Please ensure to include only one in each MDB!", 0);
			}
			else
			{
				result.AddBlock("Exactly one setting database found.", 0);
			}

			foreach (var db in avaiableDatabases)
			{

				if (db.IsForeign)
				{
					result.AddLine($"* {db.Number}: This database is from another project and cannot be changed within {AddinConfiguration.Project.Code}");
				}
				else
				{
					result.AddLine($"* {db.Number}: This database can be changed in Paragon by users with sufficient rights.");
				}
			}

			result.AddEmptyLine();

			return result;
		}
	}
}
