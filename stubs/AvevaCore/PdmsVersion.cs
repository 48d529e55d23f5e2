// Stand-in of the CAD host's assembly Aveva.Core: the host program's name and version, which 012's
// PmlNet/Reflection/AvevaPdmsVersion reads by reflection. The host stand-in (Stubs.Aveva.HostProject.Open)
// sets them when a project opens.
namespace Aveva.Core
{
    public static class PdmsVersion
    {
        internal static string Name = "";

        internal static string Version = "";

        public static string GetName() => Name;

        public static string GetVersion() => Version;

        /// <summary>Set by the host stand-in when it starts.</summary>
        public static void Set(string name, string version)
        {
            Name = name;
            Version = version;
        }
    }
}
