using System;
using System.Linq;
using Dravarix.Base.Utils;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Setup
{
	/// <summary>
	/// Static methods to check if version matches for .net and pml files
	/// </summary>
	public static class VersionCheck
	{
		/// <summary>
		/// Check versions of .net and pml files
		/// </summary>
		/// <returns></returns>
		public static LogSummary CheckVersion()
		{
			var result = new LogSummary();
			result.AddBlock("Check addin version of used files", 2);
			string expectedVersion = GetCleanedVersion(Base.Utils.App.DravarixAddin.Version);
			string pmlVersionRaw = PmlCommands.RunBatch($"return !!{Base.Utils.App.DravarixAddin.Shortcut.ToLowerInvariant()}Properties.Version").ToString();
			string pmlVersion = GetCleanedVersion(pmlVersionRaw);

			if (expectedVersion == pmlVersion)
			{
				result.AddLine("Pass: Version of PML files is apparently correct.");
			}
			else
			{
				result.AddBlock(new[] { $"Fail: Expected version of PML files is {expectedVersion}, but actual version is {pmlVersion} ({pmlVersionRaw}).", "--> Please consider to replace the pmllib folder with the content of the zip-folder." });
			}

			string dllVersionRaw = System.Reflection.Assembly.GetAssembly(typeof(Base.Utils.App.DravarixAddin)).GetName().Version.ToString();
			string dllVersion = GetCleanedVersion(dllVersionRaw);

			if (expectedVersion == dllVersion)
			{
				result.AddLine("Pass: Version of dll files is apparently correct.");
			}
			else
			{
				result.AddBlock(new[] { $"Fail: Expected version of dll files is {expectedVersion}, but actual version is {dllVersion} ({dllVersionRaw}).", "--> Please consider to replace the pmllib folder with the content of the zip-folder." });
			}
			return result;
		}

		/// <summary>
		/// Internal method to convert versions into comparable strings
		/// </summary>
		/// <param name="rawVersion"></param>
		/// <returns></returns>
		private static string GetCleanedVersion(string rawVersion)
		{
			string version = rawVersion;

			// remove v and R as leading character
			if (version[0] == 'v' || version[0] == 'R')
			{
				version = version.Substring(1);
			}
			// remove any architecture
			if (version.Contains('-'))
			{
				version = version.Substring(0, version.IndexOf('-'));
			}

			int numSeparators = version.Count(v => v == '.');

			// add a minor version 0 if missing
			if (numSeparators < 2)
			{
				version = version + ".0";
			}

			// remove a patch version if existing
			if (numSeparators == 3)
			{
				version = version.Substring(0, version.LastIndexOf('.'));
			}

			return version;
		}
	}
}
