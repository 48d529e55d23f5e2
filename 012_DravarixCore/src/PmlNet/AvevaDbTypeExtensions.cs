/*
 * Maps the DbType codes of database elements onto the add-in's own AvevaDbType categories.
 */
using Aveva.Core.Database;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Admin;
using System;
namespace Dravarix.Core.PmlNet
{
	internal static class AvevaDbTypeExtensions
	{
		/// <summary>
		/// Convert to Aveva Db Type
		/// </summary>
		/// <param name="dbType"></param>
		/// <returns></returns>
		internal static AvevaDbType ToAvevaDbType(this DbType dbType)
		{
			switch (dbType)
			{
				case DbType.DESI: return AvevaDbType.Design;
				case DbType.DRAW: return AvevaDbType.Draw;
				case DbType.CATA: return AvevaDbType.Catalog;
				case DbType.PROP: return AvevaDbType.Property;
				case DbType.LEXI: return AvevaDbType.Lexicon;
				// Every code other than the five listed maps to Other, so unknown codes never
				// throw.
				default: return AvevaDbType.Other;
			}
		}
	}
}
