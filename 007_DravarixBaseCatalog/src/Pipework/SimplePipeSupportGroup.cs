/*
 * Wraps one family and one config entry as a configuration group. The short constructor copies the
 * id and caption from the family. SimpleConfigEntry copies the id and caption from catalog base
 * data.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;

namespace Dravarix.Base.Catalog.Pipework
{
	public class SimplePipeSupportGroup : Demander, IConfigGroup
	{
		public SimplePipeSupportGroup(string dravarixId, string caption, IFamily family, IConfigEntry configEntry) : base(caption)
		{
			ConfigId = dravarixId;
			ConfigCaption = caption;
			Family = family;
			// ConfigEntries always holds exactly one entry, the one passed in.
			ConfigEntries = new[] { configEntry };
		}
		public SimplePipeSupportGroup(IFamily family, IConfigEntry configEntry) : this(family.DravarixId, family.Caption, family, configEntry)
		{ }

		public IFamily Family { get; }
		public string ConfigId { get; }
		public string ConfigCaption { get; }
		public System.Collections.Generic.IEnumerable<IConfigEntry> ConfigEntries { get; }
		/// <summary>
		/// This is the only settable member, and it starts as null.
		/// </summary>
		public Settings.IOptionNode? OptionNode { get; set; }
	}

	internal class SimpleConfigEntry : IConfigEntry
	{
		/// <summary>
		/// Copies the values once, so later changes to the data do not reach this entry.
		/// </summary>
		internal SimpleConfigEntry(Infrastructure.IBaseData data)
		{
			ConfigId = data.DravarixId;
			ConfigCaption = data.Caption;
		}
		public string ConfigId { get; }
		public string ConfigCaption { get; }
	}
}
