/*
 * Flange member of a branch; all behaviour comes from UnknownBranchMember, with the element type
 * fixed to FLANGE.
 */
namespace Dravarix.Core.Elements.Design;

using Dravarix.Base.Geometry;
using Dravarix.Core.Converter;
using Dravarix.Core.Elements.Helper;
using Aveva.Core.Database;

internal class Flange : UnknownBranchMember, IFlange
{
	internal Flange(DbElement dbElement) : base(dbElement, DbElementTypeInstance.FLANGE)
	{
	}
}
