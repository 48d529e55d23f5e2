/*
 * Builds a LogSummary report on whether each given MDB holds the databases the add-in needs.
 * CheckMdbs writes the headings and passes each MDB to CheckMdb. CheckMdb yields Pass and Fail
 * lines for every configured add-in database. It then uses SettingCheck.FindSettingsDatabases to
 * count the setting databases among the non-deferred ones, and ends with a verdict line.
 */
using Dravarix.Base.Addin;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Admin;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Setup
{
	/// <summary>
	/// Static methods to check MDBs adapted for DRAVARIX requirements
	/// </summary>
	public static class MdbCheck
	{
		/// <summary>
		/// Check MDB databases
		/// </summary>
		/// <param name="availableMdbs"></param>
		/// <returns></returns>
		public static LogSummary CheckMdbs(ICollection<IMdbElement> availableMdbs)
		{
			var result = new LogSummary();

			// A single MDB gets no general heading, because its own level 2 heading takes that
			// role; several MDBs each get a level 3 heading under this one.
			if (availableMdbs.Count != 1)
			{
				result.AddBlock("Checking usability of MDBs", 2);
			}

			if (availableMdbs.Count == 0)
			{
				result.AddBlock("Fail: No MDB found.", 0);
			}
			else
			{
				foreach (var mdb in availableMdbs)
				{
					if (availableMdbs.Count == 1)
					{
						result.AddBlock($"Checking usability of MDB {mdb}", 2);
					}
					else
					{
						result.AddBlock($"Checking MDB {mdb.Name}", 3);
					}

					result.AddBlock(CheckMdb(mdb));
				}
			}

			return result;
		}

		/// <summary>
		/// Check one MDB
		/// </summary>
		/// <param name="mdb"></param>
		/// <returns></returns>
		private static IEnumerable<string> CheckMdb(IMdbElement mdb)
		{
			var registeredDatabases = mdb.Databases;
			var deferredDatabases = mdb.DeferredDatabases;
			bool error = false;

			foreach (var config in DatabaseCheck.AddinDatabases)
			{
				var db = registeredDatabases.FirstOrDefault(registered => registered.Number == config.Number);
				// A missing optional database produces no line at all, neither Pass nor Fail.
				if (db == null)
				{
					if (!config.Optional)
					{
						yield return $"Fail: Database {config.Number} is not inserted.";
						error = true;
					}

					continue;
				}

				// An inserted but deferred database counts as absent, and for optional ones
				// nothing is reported either.
				if (deferredDatabases.Contains(db))
				{
					if (!config.Optional)
					{
						yield return $"Fail: Database {config.Number} is deferred.";
						error = true;
					}

					continue;
				}

				yield return $"Pass: Database {config.Number} is inserted.";
			}

			ICollection<IDatabaseElement> settingDatabases = SettingCheck
				.FindSettingsDatabases(mdb.Databases.Except(mdb.DeferredDatabases).ToList())
				.ToArray();

			if (settingDatabases.Count == 0)
			{
				yield return $"Fail: No setting database available, users in {mdb.Name} can only use default settings.";
				error = true;
			}
			else if (settingDatabases.Count == 1)
			{
				yield return $"Pass: Exactly one setting database found.";
				yield return "";
			}
			else
			{
				// For example, three matches produce a request to remove two of them.
				yield return $"Fail: Multiple ({settingDatabases.Count}) setting databases found, this might lead to unexpected results. Please remove {settingDatabases.Count - 1} of those.";
				yield return "";
				error = true;
			}

			foreach (var db in settingDatabases)
			{

				if (db.IsForeign)
				{
					yield return $"* {db.Number}: This database is from another project and cannot be changed within {AddinConfiguration.Project.Code}";
				}
				else
				{
					yield return $"* {db.Number}: This database can be changed in Paragon by users with sufficient rights.";
				}
			}

			yield return "";

			// Only missing or deferred non-optional databases, or a setting database count other
			// than one, set error; gaps in optional databases still allow the success line.
			if (error)
			{
				yield return $"MDB {mdb.Name} cannot use {Base.Utils.App.DravarixAddin.Caption} properly.";
			}
			else
			{
				yield return $"MDB {mdb.Name} contains all required databases for {Base.Utils.App.DravarixAddin.Caption}.";
			}
			yield return "";
		}
	}
}
