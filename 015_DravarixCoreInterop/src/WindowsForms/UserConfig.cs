/*
 * Base for per-user settings stored as XML under PmlEnvironment.UserPath. Load returns the file's
 * deserialized contents if the file exists and a new default instance otherwise. Save overwrites
 * the file and ignores null.
 */
using Dravarix.Core.PmlNet;
using System.IO;
using System.Xml.Serialization;

namespace Dravarix.Core.Interop.WindowsForms
{
    public abstract class UserConfig
    {
        public abstract string Filename { get; }

        /// <summary>
        /// Example: a Filename of "Tool" resolves to Tool.xml inside the user path.
        /// </summary>
        private static string GetFullPath(string filename) =>
            Path.Combine(PmlEnvironment.UserPath, filename + ".xml");

        /// <summary>
        /// The new() constraint is needed because Filename is an instance property, so a default
        /// instance has to exist before the path is known.
        /// </summary>
        public static T Load<T>() where T : UserConfig, new()
        {
            var config = new T();
            var filePath = GetFullPath(config.Filename);
            if (File.Exists(filePath))
            {
                var xmlSerializer = new XmlSerializer(typeof(T));
                using (var tw = new FileStream(filePath, FileMode.Open))
                    return (T)xmlSerializer.Deserialize(tw);
            }
            return config;
        }
        public static void Save<T>(T config) where T : UserConfig
        {
            if (config == null)
                return;

            var xmlSerializer = new XmlSerializer(typeof(T));
            using (var tw = new StreamWriter(GetFullPath(config.Filename)))
            {
                xmlSerializer.Serialize(tw, config);
                tw.Close();
            }
        }
    }
}
