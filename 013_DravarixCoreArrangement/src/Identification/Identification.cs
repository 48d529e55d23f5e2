using Dravarix.Core.PmlNet;
using System.Collections.Generic;
using System.Drawing;

namespace Dravarix.Core.Arrangement.Identification
{
    public static class Identification
    {
        /// <summary>
        /// All registered families
        /// </summary>
        private static Dictionary<string, IFamily> FamilyRegistry { get; } = new Dictionary<string, IFamily>();

        /// <summary>
        /// All registered identifiers
        /// </summary>
        private static Dictionary<string, IIdentifier> IdentifierRegistry { get; } = new Dictionary<string, IIdentifier>();

        /// <summary>
        /// Attempt to add a family to the registry. If it's already added
        /// an error is written to the log. The family will be added anyway.
        /// </summary>
        public static IFamily AddFamily(string shortcut, string description, System.Func<Image> getPic = null)
        {
            if (shortcut == null)
            {
                throw new System.ArgumentNullException(nameof(shortcut));
            }

            if (FamilyRegistry.ContainsKey(shortcut))
            {
                PmlLog.Error($"Family `{shortcut}` already exists, will be overriden.");
            }

            var family = new Family(shortcut, description, getPic);
            FamilyRegistry[shortcut] = family;
            return family;
        }

        public static IFamily GetFamily(string shortcut)
        {
            if (!FamilyRegistry.TryGetValue(shortcut, out var result))
            {
                PmlLog.Error($"Family `{shortcut}` unexpected new.");
                result = AddFamily(shortcut, shortcut);
            }
            return result;
        }

        /// <summary>
        /// Attempt to add an identifier to the registry. If it's already added
        /// an error is written to the log. The identifier will be added anyway.
        /// </summary>
        public static IIdentifier AddIdentifier(string key, string description, IFamily family, 
            System.Func<Image> getPic = null)
        {
            if (key == null)
            {
                throw new System.ArgumentNullException(nameof(key));
            }

            if (IdentifierRegistry.ContainsKey(key))
            {
                PmlLog.Error($"Identifier `{key}` already exists, will be overriden.");
            }

            var identifier = new Identifier(key, description, family, getPic);
            IdentifierRegistry[key] = identifier;
            return identifier;
        }

        public static IIdentifier AddIdentifier(IFamily family, string shortcutExtension, string description, 
            System.Func<Image> getPic = null)
        {
            return AddIdentifier(family.Shortcut + shortcutExtension, description, family, getPic);
        }
        
        public static IIdentifier AddFallbackIdentifier(string name) =>
            AddIdentifier(name, name, AddFamily(name, name));
    }
}
