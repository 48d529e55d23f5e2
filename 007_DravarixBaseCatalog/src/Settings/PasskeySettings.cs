/*
 * Keeps a process-wide registry of passkey codes, each backed by a string setting in the Passkeys
 * root container, and maps protected option nodes to the setting of their code. TryUnlock writes a
 * code into its setting, after which IsUnlocked treats the nodes registered under that code as
 * unlocked.
 */
using Dravarix.Base.Addin.Settings;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Settings
{
    public static class PasskeySettings
    {
        private static IDictionary<string, StringDravarixSetting> Passkeys { get; } =
            new Dictionary<string, StringDravarixSetting>();

        private static IDictionary<IOptionNode, StringDravarixSetting> ProtectedNodes { get; } =
            new Dictionary<IOptionNode, StringDravarixSetting>();

        /// <summary>
        /// A repeated code reuses its existing setting; a node registered again under another code
        /// keeps only the latest mapping.
        /// </summary>
        public static void Register(string code, params IOptionNode[] nodes)
        {
            if (!Passkeys.TryGetValue(code, out StringDravarixSetting passkeySetting))
            {
                passkeySetting = new StringDravarixSetting(code, Settings.RootNodes.Passkeys, "");
                Passkeys[code] = passkeySetting;
            }
            
            foreach (var node in nodes) { ProtectedNodes[node] = passkeySetting; }
        }

        /// <summary>
        /// An unknown code returns false and changes nothing.
        /// </summary>
        public static bool TryUnlock(string code)
        {
            if (Passkeys.TryGetValue(code, out StringDravarixSetting passkeySetting))
            { passkeySetting.Value = code; return true; }
            else { return false; }
        }

        /// <summary>
        /// Nodes that were never registered always count as unlocked.
        /// </summary>
        public static bool IsUnlocked(IOptionNode node)
            => !ProtectedNodes.TryGetValue(node, out StringDravarixSetting passkeySetting)
            || passkeySetting.Value == passkeySetting.Id;

        public static bool IsUnlocked(string code)
            => Passkeys.TryGetValue(code, out StringDravarixSetting passkeySetting)
            && passkeySetting.Value == code;
    }
}
