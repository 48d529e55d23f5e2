/*
 * Legacy steelwork catalog entry keyed as "Legacy" plus the spec name, which also serves as
 * caption, picture name and blueprint source unless overridden.
 */
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Core.Data;

namespace Dravarix.Core.Arrangement.Data.Legacy
{
  public class OldSteelworkData : BaseData
  {
    public OldSteelworkData(string catSpecName, string caption = null, string picName = null)
      : base($"Legacy{catSpecName}", caption ?? catSpecName, picName ?? catSpecName, new AvevaBlueprint(catSpecName)) { }
  }
}
