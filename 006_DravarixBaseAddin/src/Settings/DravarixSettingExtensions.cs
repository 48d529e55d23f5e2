/*
 * Helpers over the container tree. They build a full key by walking owners up to the root, warn
 * about ids with characters that would clash with that key format, look up children by id with
 * typed results, and map string or integer settings onto enum values.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Addin.Settings
{
	public static class DravarixSettingExtensions
	{
		private static readonly string[] InvalidCharacters = new[] { " ", "=" };

		public static string GetFullKey(this IDravarixSettingContainer container, string separator = " ", string? rootName = null)
		{
			// For a container "Color" owned by "Misc", with rootName "App", the key is "App Misc
			// Color".
			return GetFullKey(new List<string> { container.Id }, container.OwningContainer, separator, rootName);
		}

		private static string GetFullKey(IList<string> parts, IDravarixSettingContainer? owner, string separator, string? rootName)
		{
			while (owner != null)
			{
				// Owners are inserted at the front, so the list runs from root to leaf.
				parts.Insert(0, owner.Id);
				owner = owner.OwningContainer;
			}

			if (rootName != null)
			{
				parts.Insert(0, rootName);
			}

			return string.Join(separator, parts.ToArray());
		}

		/// <summary>
		/// Verifies that an id does not contain one of the disallowed special characters.
		/// Warns in log if so.
		/// </summary>
		public static void CheckId(string id)
		{
			// The default key separator is a space, so an id containing one would blur the parts
			// of the key.
			if (InvalidCharacters.Any(c => id.Contains(c)))
			{
				DravarixLog.Warning("Setting Ids should not contain any of the characters " + string.Join(", ", InvalidCharacters) + ", but there is one in " + id);
			}
		}

		public static IDravarixSettingContainer AddChildContainer(this IDravarixSettingContainer parent, string id) => new DravarixSettingContainer(id, parent);

		/// <summary>
		/// This throws MissingSettingException when no child has the id or the first match is not a
		/// T; it never returns null.
		/// </summary>
		public static T GetChildWithIdOrNull<T>(this IDravarixSettingContainer parent, string id) where T : class, IDravarixSettingContainer
		{
			if (parent.Children.FirstOrDefault(c => c.Id.Equals(id)) is not T setting)
			{
				throw new MissingSettingException(parent, id);
			}

			return setting;
		}

		public static T GetValueWithId<T>(this IDravarixSettingContainer parent, string id)
		{
			// Only the first child with the id is checked, and its type must match T exactly.
			// Asking for int on a DoubleDravarixSetting throws.
			if (parent.Children.FirstOrDefault(c => c.Id.Equals(id)) is not IDravarixSetting<T> setting)
			{
				throw new MissingSettingException(parent, id);
			}

			return setting.Value;
		}

		public static T EnumValue<T>(this StringDravarixSetting setting) where T : struct, System.IConvertible
		{
			// The default value, converted to the enum, is passed as the fallback argument to
			// ToEnum.
			return setting.Value.ToEnum<T>(setting.DefaultValue.ToEnum<T>(true), true, false);
		}
		public static T EnumValue<T>(this IntegerDravarixSetting setting) where T : struct, System.IConvertible
		{
			return setting.Value.ToEnum<T>(setting.DefaultValue);
		}
	}

	public class MissingSettingException : System.Exception
	{
		/// <summary>
		/// No message is set; the failing container and id are carried as properties.
		/// </summary>
		public MissingSettingException(IDravarixSettingContainer container, string id)
		{
			Container = container;
			Id = id;
		}

		public IDravarixSettingContainer Container { get; }
		public string Id { get; }
	}
}
