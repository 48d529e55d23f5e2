using Dravarix.Core.Utils;
using Aveva.Core.Database;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Dravarix.Core.PmlNet
{
	/// <summary>
	/// Static access to the current AVEVA module
	/// </summary>
	public static class AvevaModuleExtensions
	{
		/// <summary>
		/// Map a modKey to the related Aveva module
		/// </summary>
		private static IDictionary<string, AvevaModule> ModKeyToModuleDict { get; } = new Dictionary<string, AvevaModule>
		{
			{ "marhdes", AvevaModule.ModelOrDesign },
			{ "mardra", AvevaModule.DrawOrDraft },
			{ "marodra", AvevaModule.DrawOrDraft },
			{ "marodes", AvevaModule.ModelOrDesign },
			{ "smm", AvevaModule.Other },
			{ "tags", AvevaModule.Other },
			{ "fab", AvevaModule.Other },
			{ "pbn", AvevaModule.Other },                  // PSI Pipping Data Management (As-Built) - 27.03.2019
			{ "engconfig", AvevaModule.Other },            // AVEVA Piping Component Management - 03.04.2023
			{ "cat", AvevaModule.Paragon },
			{ "iso", AvevaModule.Isodraft },
			{ "draw", AvevaModule.DrawOrDraft },
			{ "stardraft", AvevaModule.DrawOrDraft },      // PSI StarDraft c1010 (installdir: stardraft) - 13.02.2020
			{ "dra", AvevaModule.DrawOrDraft },
			{ "lex", AvevaModule.Lexicon },
			{ "spl", AvevaModule.Other },
			{ "mon", AvevaModule.Monitor },
			{ "tbox", AvevaModule.Other },
			{ "diagrams", AvevaModule.Other },             // AVEVA Diagrams - 17.06.2020
			{ "adm", AvevaModule.Admin },
			{ "des", AvevaModule.ModelOrDesign },
			{ "strudetdes", AvevaModule.Other }            // PSI Structural Detailing - 21.11.2021
		};

		/// <summary>
		/// Get current Aveva Module
		/// </summary>
		/// <returns></returns>
		internal static AvevaModule GetAvevaModule()
		{
			string modKey = PmlCommands.RunBatch("return !!comModuleCache.modKey.lowCase()").ToString().ToLowerInvariant();
			return ModKeyToModuleDict.GetValueOrDefault(modKey, AvevaModule.Other);
		}

		/// <summary>
		/// Check if Aveva Module equals a user module
		/// </summary>
		/// <param name="module"></param>
		/// <returns></returns>
		public static bool IsUserModule(this AvevaModule module)
		{
			return module == AvevaModule.ModelOrDesign
				|| module == AvevaModule.DrawOrDraft
				|| module == AvevaModule.Paragon
				|| module == AvevaModule.Isodraft;
		}
	}
}
