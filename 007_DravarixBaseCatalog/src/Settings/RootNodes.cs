/*
 * Shared setting containers that hold the pipework options and the passkey settings.
 */
using Dravarix.Base.Addin.Settings;

namespace Dravarix.Base.Catalog.Settings
{
    public static class RootNodes
    {
        public static IDravarixSettingContainer Pipework { get; } = new DravarixSettingContainer("Pipework");
        public static IDravarixSettingContainer Passkeys { get; } = new DravarixSettingContainer("Passkeys");
    }
}
