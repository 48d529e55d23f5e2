/*
 * Keeps the hierarchy choice and related flags as persisted settings in the Misc registry. The
 * configuration is stored only as its integer code. Reading Config resolves that code through
 * HierarchyConfigs, and writing stores the config's Id. Initialize must run before Config or
 * UseSingleMode is used, because the Hierarchy setting is null until then.
 */
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Hierarchy
{
    public static class HierarchySettings
    {
        /// <summary>
        /// Raw flag; it takes effect only while the support mode is Suppo, so callers read it
        /// through UseSingleMode.
        /// </summary>
        internal static BooleanDravarixSetting UseSingleModeSetting { get; } = new BooleanDravarixSetting(nameof(UseSingleMode), SettingRegistry.Misc, false);
        public static BooleanDravarixSetting RequireOwnerCondition { get; } = new BooleanDravarixSetting(nameof(RequireOwnerCondition), SettingRegistry.Misc, false);
        public static StringDravarixSetting OwnerCondition { get; } = new StringDravarixSetting(nameof(OwnerCondition), SettingRegistry.Misc, "( FLNM eq '/DEMO-Supports' )");
        
        private static IntegerDravarixSetting Hierarchy { get; set; }
        
        /// <summary>
        ///     True, if support mode is Suppo and single attachment is used.
        /// </summary>
        public static bool UseSingleMode => Config.SupportMode.IsPartlyIn(SupportMode.Suppo) && UseSingleModeSetting;

        /// <summary>
        ///     This represents the global state of the modes used.
        /// </summary>
        public static HierarchyConfig Config
        {
            // An unknown stored code resolves to the smallest registered config, with an error
            // logged by GetFor.
            get => HierarchyConfigs.GetFor(Hierarchy);
            set => Hierarchy.Value = value.Id;
        }

        public static void Initialize(HierarchyConfig defaultConfig)
        {
            // Creating the setting here fixes the default code; before this call Hierarchy is null
            // and Config throws.
            Hierarchy = new IntegerDravarixSetting(nameof(Hierarchy), SettingRegistry.Misc, defaultConfig.Id);
        }
    }
}
