using System;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Settings
{
    /// <summary>
    /// Class that provides access to global settings. Avoid using it if possible,
    /// since this class is closely connected to the architecture of the 3D views.
    /// Storage is done with the WindowsRegistry and usually extra storage in the
    /// database. Each step is closely connected and should stay so.
    /// There are two things that have to be done by the add-in programmer. At first,
    /// the necessary containers and settings have to be created -- as made at the
    /// definition of Misc. or Dravarix.selection. All connections are registered by the methods.
    /// The method calls execute <see cref="SettingRegistry.Load(IDravarixSettingReader)"/> and
    /// <see cref="SettingRegistry.Save(IDravarixSettingWriter, IDravarixSettingContainer)"/>
    /// are made by the generator and shouldn't be called by the developer. The reader
    /// and writer provide exactly the information in the form required to set the plugin.
    /// </summary>
    public static class SettingRegistry
    {
        /// <summary>
        /// Temporarily prevents instantly writing setting values to the registry when
        /// performing many changes at once. After changes are done, settings can be saved
        /// uning <see cref="Save(IDravarixSettingWriter, IDravarixSettingContainer)"/>.
        /// </summary>
        /// <param name="body"> This function is executed with instant writing disabled. </param>
        public static void WithoutInstantWriting(Action body)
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
        /// Saves the given setting in the registry, but only instant writers also update the database.
        /// </summary>
        public static void WriteNow(IDravarixSetting setting)
        {
            if (BlockInstantWriting)
                return;
            foreach (var writer in InstantWriters)
                writer.WriteNow(setting);
        }

        /// <summary>
        /// Removed all data associated with the given container from instant writers.
        /// </summary>
        public static void DeleteNow(IDravarixSettingContainer container)
        {
            if (BlockInstantWriting)
                return;
            foreach (var writer in InstantWriters)
                writer.DeleteNow(container);
        }

        /// <summary>
        /// Writer for storing of some settings outside the registry but instantly.
        /// </summary>
        public static IList<IDravarixSettingInstantWriter> InstantWriters { get; } = new List<IDravarixSettingInstantWriter>();

        /// <summary>
        /// Settings that use open-ended sets of containers, usually owned by a child of
        /// Dravarix.Selection. These containers are used to load and save any kind of container
        /// dynamically, without preceding knowledge about their existence in the plugin.
        /// </summary>
        public static IList<IFlexibleDravarixSettingContainer> FlexibleContainers { get; } =
            new List<IFlexibleDravarixSettingContainer>();

        /// <summary>
        /// List of containers that will be used for addin configuration. Use explicit containers
        /// for selection settings that need a certain enumeration (known number of rows or columns,
        /// 1 selection per editor) and Flexible containers for addin settings that are less
        /// restricted (unknown number, restricted only by free memory). The only known case for
        /// an explicit container is the selection. Settings that are explicit may be hardcoded.
        /// </summary>
        public static void Add(IDravarixSettingContainer container)
        {
            FirstLevelContainers.Add(container);
        }

        /// <summary>
        /// Provides convenient read access to the saved settings.
        /// </summary>
        /// <param name="settingReader"> Generator to read setting values as strings from database
        /// and pass them to the plugin. </param>
        public static void Load(IDravarixSettingReader settingReader)
        {
            if (settingReader == null)
            {
                Dravarix.Base.Utils.App.DravarixLog.Error("settingReader is null. No settings can be loaded.");
                return;
            }
            settingReader.PrepareReading();
            foreach (var container in FirstLevelContainers)
                LoadContainer(settingReader, container);
            foreach (var flexibleContainer in FlexibleContainers)
                settingReader.Read(flexibleContainer);
            settingReader.FinishReading();
        }

        /// <summary>
        /// Reads a single setting if it is one using the settings reader and makes the method recursively
        /// call itself for children.
        /// </summary>
        /// <param name="settingReader"> Generator to read setting values as strings from database and
        /// pass them to the plugin. </param>
        /// <param name="container"> The container to examine children for and read the value into. </param>
        public static void LoadContainer(IDravarixSettingReader settingReader, IDravarixSettingContainer container)
        {
            if (container is IFlexibleDravarixSettingContainer)
                return;
            foreach (var child in container.Children)
            {
                if (child is IDravarixSetting setting)
                    settingReader.Read(setting);
                LoadContainer(settingReader, child);
            }
        }

        /// <summary>
        /// Writes all settings or settings of a single container to the registry.
        /// </summary>
        /// <param name="settingWriter"> Used to pass the value as a string to the database. </param>
        /// <param name="singleContainer"> If set to a container, only that container and its children
        /// are stored, otherwise store all. </param>
        public static void Save(IDravarixSettingWriter settingWriter, IDravarixSettingContainer singleContainer = null)
        {
            if (settingWriter == null)
            {
                Dravarix.Base.Utils.App.DravarixLog.Error("settingWriter is null. No settings can be saved.");
                return;
            }
            settingWriter.PrepareWriting();
            IList<IDravarixSettingContainer> fromWhere;
            if (singleContainer != null)
                fromWhere = new List<IDravarixSettingContainer> { singleContainer };
            else
                fromWhere = FirstLevelContainers;
            foreach (var container in fromWhere)
                SaveContainer(settingWriter, container);

            settingWriter.FinishWriting();
        }

        /// <summary>
        /// Recursively adds settings of the children of this container to the setting writer.
        /// </summary>
        /// <param name="settingWriter"> Used to pass the value to the plugin. </param>
        /// <param name="container"> Determines from where to add settings. </param>
        private static void SaveContainer(IDravarixSettingWriter settingWriter, IDravarixSettingContainer container)
        {
            foreach (var child in container.Children)
            {
                if (child is IDravarixSetting s)
                    settingWriter.Write(s);
                SaveContainer(settingWriter, child);
            }
        }

        /// <summary>
        /// These containers are not to be accessed by itself.
        /// They are only used by the Load and Save methods.
        /// </summary>
        private static IList<IDravarixSettingContainer> FirstLevelContainers { get; } =
            new List<IDravarixSettingContainer>();

        /// <summary> If true, <see cref="WriteNow"/> does nothing. </summary>
        private static bool BlockInstantWriting { get; set; } = false;

        /// <summary>
        /// The root container for more sophisticated settings configurable by the plugin or database editors.
        /// </summary>
        public static IDravarixSettingContainer Misc { get; } = new DravarixSettingContainer("Misc", null);
    }
}
