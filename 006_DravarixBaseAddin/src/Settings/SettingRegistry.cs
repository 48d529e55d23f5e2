using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Addin.Settings
{
	/// <summary>
	/// Accesses all <see cref="IDravarixSetting"/> objects.
	/// Allows defining groups of settings, load and save settings and delete unused groups.
	/// A static class is used because there is only one instance that is needed.
	/// </summary>
	public static class SettingRegistry
	{
		private static IList<IFlexibleDravarixSettingContainer> FlexibleContainersList { get; } = new List<IFlexibleDravarixSettingContainer>();
		/// <summary>
		/// A list of all flexible containers which in turn hold zero or more children.
		/// </summary>
		public static IList<IFlexibleDravarixSettingContainer> FlexibleContainers => FlexibleContainersList;

		/// <summary>
		/// A list of all containers which have no parent container.
		/// </summary>
		private static IList<IDravarixSettingContainer> FirstLevelContainers { get; } = new List<IDravarixSettingContainer>();
		
		/// <summary>
		/// A list of all instant writers to which the setting registry continously writes changed settings.
		/// </summary>
		public static IList<IDravarixSettingInstantWriter> InstantWriters { get; } = new List<IDravarixSettingInstantWriter>();

		/// <summary>
		/// Some settings that are not tied to a specific configuration group.
		/// </summary>
		public static IDravarixSettingContainer Misc { get; } = new DravarixSettingContainer("Misc");

		/// <summary>
		/// Flag that allows blocking <see cref="WriteNow"/> from actually writing a change of a <see cref="IDravarixSetting"/>.
		/// <see cref="WithoutInstantWriting"/>
		/// </summary>
		private static bool BlockInstantWriting { get; set; }

		/// <summary>
		/// Reads all settings from generic <see cref="IDravarixSettingReader"/>.
		/// </summary>
		public static void Load(IDravarixSettingReader settingReader)
		{
			if (settingReader == null)
			{
				DravarixLog.Error("settingReader is null. No settings can be loaded.");
				return;
			}

			settingReader.PrepareReading();
			foreach (var container in FirstLevelContainers)
			{
				LoadContainer(settingReader, container);
			}

			foreach (var flexibleContainer in FlexibleContainers)
			{
				settingReader.Read(flexibleContainer);
			}
			settingReader.FinishReading();
		}

		public static void LoadContainer(IDravarixSettingReader settingReader, IDravarixSettingContainer container)
		{
			if (container is IFlexibleDravarixSettingContainer)
			{
				return;
			}

			foreach (var child in container.Children)
			{
				if (child is IDravarixSetting setting)
				{
					settingReader.Read(setting);
				}
				LoadContainer(settingReader, child);
			}
		}

		/// <summary>
		/// Runs the body with blocked <see cref="WriteNow"/> function.
		/// This allows to change setting values without triggering the auto save feature.
		/// </summary>
		public static void WithoutInstantWriting(System.Action body)
		{
			var wasBlocked = BlockInstantWriting;
			BlockInstantWriting = true;
			try
			{
				body();
			}
			finally
			{
				BlockInstantWriting = wasBlocked;
			}
		}

		/// <summary>
		/// Writes changed settings to all <see cref="InstantWriters"/> during runtime.
		/// This functionality can be blocked with <see cref="WithoutInstantWriting"/> 
		/// </summary>
		public static void WriteNow(IDravarixSetting setting)
		{
			if (BlockInstantWriting) return;

			foreach (var writer in InstantWriters)
			{
				writer.WriteNow(setting);
			}
		}

		/// <summary>
		/// Deletes changed containers from all <see cref="InstantWriters"/> during runtime.
		/// </summary>
		public static void DeleteNow(IDravarixSettingContainer container)
		{
			if (BlockInstantWriting) return;

			foreach (var writer in InstantWriters)
			{
				writer.DeleteNow(container);
			}
		}

		/// <summary>
		/// Adds a high level container to the registry to be managed.
		/// </summary>
		public static void Add(IDravarixSettingContainer container)
		{
			FirstLevelContainers.Add(container);
		}

		/// <summary>
		/// Writes all settings to generic <see cref="IDravarixSettingWriter"/>.
		/// </summary>
		public static void Save(IDravarixSettingWriter settingWriter, IDravarixSettingContainer? singleContainer = null)
		{
			if (settingWriter == null)
			{
				DravarixLog.Error("settingWriter is null. No settings can be saved.");
				return;
			}

			settingWriter.PrepareWriting();
			var resultList = singleContainer == null ? FirstLevelContainers : new List<IDravarixSettingContainer> { singleContainer };
			foreach (var container in resultList)
			{
				SaveContainer(settingWriter, container);
			}
			settingWriter.FinishWriting();
		}

		private static void SaveContainer(IDravarixSettingWriter settingWriter, IDravarixSettingContainer container)
		{
			foreach (var child in container.Children)
			{
				if (child is IDravarixSetting setting)
				{
					settingWriter.Write(setting);
				}

				SaveContainer(settingWriter, child);
			}
		}
	}
}
