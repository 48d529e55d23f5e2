/*
 * Reads paths and module information from the environment once, in the static constructor, and
 * exposes them as read-only properties. Each path variable loses one trailing semicolon and is
 * made absolute, and it is used only if it names an existing directory.
 */
using Dravarix.Base.Utils.App;
using System;
using System.IO;

namespace Dravarix.Core.PmlNet
{
    public static class PmlEnvironment
    {
        public static AvevaModule AvevaModule { get; }

        public static AvevaEra AvevaEra { get; }

        public static string UserPath { get; }

        public static string AddinDatabasePath { get; }

        static PmlEnvironment()
        {
            // E.g. shortcut "abc" reads ABC000; AddinDatabasePath stays null when that variable is
            // unset or not an existing directory.
            if (TryGetPathFromEnvironment(DravarixAddin.Shortcut.ToUpperInvariant() + @"000", out var result))
            {
                AddinDatabasePath = result;
            }

            // Falls back to the temp directory when the variable is unset; unlike the other paths,
            // this one is not checked for existence.
            UserPath = Path.GetFullPath(Environment.GetEnvironmentVariable("aveva_design_user") ?? Path.GetTempPath()).RemoveSemicolon();

            AvevaModule = AvevaModuleExtensions.GetAvevaModule();
            AvevaEra = AvevaEraExtensions.GetAvevaEra();
        }

        /// <summary>
        /// The order of fallbacks is the customer's MAT variable, then aveva_design_user, then the
        /// user's Personal folder.
        /// </summary>
        public static string GetAvevaOutputDirectoryForMaterial()
        {
            if (TryGetPathFromEnvironment(DravarixAddin.Customer.ToUpperInvariant() + @"MAT", out var result))
            {
                return result;
            }

            if (TryGetPathFromEnvironment("aveva_design_user", out result))
            {
                return result;
            }

            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        private static bool TryGetPathFromEnvironment(string name, out string result)
        {
            result = Environment.GetEnvironmentVariable(name).RemoveSemicolon();
            if (result == null) return false;
            result = Path.GetFullPath(result);
            return Directory.Exists(result);
        }

        private static string RemoveSemicolon(this string path)
        {
            if (path == null) return null;
            if (path.EndsWith(@";")) path = path.Substring(0, path.Length - 1);
            return path;
        }
    }
}
