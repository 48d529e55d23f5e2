/*
 * Decides whether the running AVEVA product belongs to the Core10 era or to the unified CoreUni
 * era, using the product name and the leading major.minor part of its version.
 */
using Dravarix.Base.Utils.App;
using Aveva.Core.Database;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements;
using System;
using System.Reflection;

namespace Dravarix.Core.PmlNet
{
	/// <summary>
	/// Static access to the current AVEVA Era
	/// </summary>
	internal static class AvevaEraExtensions
	{
		/// <summary>
		/// Get current Aveva Era
		/// </summary>
		/// <returns></returns>
		public static AvevaEra GetAvevaEra()
		{
			var moduleName = Reflection.AvevaPdmsVersion.GetName();
			var version = Reflection.AvevaPdmsVersion.GetVersion();
			// The first three characters hold major and minor, so a version such as 2.1.0 gives
			// "2.1".
			var era = version.Substring(0, 3);

			// The Monitor module is checked before any name test, and there only 1.2 counts as
			// Core10.
			if (CurrentAveva.Module == AvevaModule.Monitor)
			{
				return era == "1.2" ? AvevaEra.Core10 : AvevaEra.CoreUni;
			}

			if (moduleName.StartsWith("AVEVA Administration") || moduleName.StartsWith("AVEVA Monitor"))
			{
				return (era == "1.4" || era == "1.5" || era == "1.6") ? AvevaEra.Core10 : AvevaEra.CoreUni;
			}
			if (moduleName.StartsWith("AVEVA E3D") || moduleName.StartsWith("AVEVA Catalogue")
				|| moduleName.StartsWith("AVEVA Everything3D") || moduleName.StartsWith("AVEVA Unified Engineering"))
			{
				return era == "2.1" ? AvevaEra.Core10 : AvevaEra.CoreUni;
			}

			// Product names that match none of the prefixes get a warning and default to CoreUni.
			Base.Utils.App.DravarixLog.Warning($"Unsupported AVEVA Module {moduleName} in version {version}. Assuming the unified era for {Base.Utils.App.DravarixAddin.Name}.");
			return AvevaEra.CoreUni;
		}
	}
}
