/*
 * Declares three integer weight-mode settings inside a "Descriptions" setting container.
 */
using Dravarix.Base.Addin.Settings;

namespace Dravarix.Base.Catalog.Listing.Description
{
    public static class WeightSettings
    {
        public static IDravarixSettingContainer Descriptions { get; } =
            new DravarixSettingContainer("Descriptions");

        public static IntegerDravarixSetting CommandLineWeightMode { get; private set; }

        public static IntegerDravarixSetting ReportWeightMode { get; private set; }

        public static IntegerDravarixSetting DrawingWeightMode { get; private set; }

        /// <summary>
        /// Must run before the three setting properties are read, since they stay null until then.
        /// Each setting starts at the given mode cast to int, and a second call replaces all three
        /// objects.
        /// </summary>
        public static void Init(WeightMode defaultWeightMode = WeightMode.Installation)
        {
            CommandLineWeightMode = new IntegerDravarixSetting("CommandLineWeightMode", Descriptions, (int) defaultWeightMode);
            ReportWeightMode = new IntegerDravarixSetting("ReportWeightMode", Descriptions, (int) defaultWeightMode);
            DrawingWeightMode = new IntegerDravarixSetting("DrawingWeightMode", Descriptions, (int) defaultWeightMode);
        }
    }
}
