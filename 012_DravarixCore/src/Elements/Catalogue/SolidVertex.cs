/*
 * Wraps an SVERTEX database element as a vertex with X, Y and a radius. Each value is read as a
 * string attribute on every access and wrapped in a new ExpressionString; no Z is exposed.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class SolidVertex : Element, ISolidVertex
	{
		public SolidVertex(DbElement element) : base(element, DbElementTypeInstance.SVERTEX)
		{
		}

		public ExpressionString X => new(DbElement.GetString(DbAttributeInstance.PX));

		public ExpressionString Y => new(DbElement.GetString(DbAttributeInstance.PY));

		public ExpressionString Radius => new(DbElement.GetString(DbAttributeInstance.PRAD));
	}
}
