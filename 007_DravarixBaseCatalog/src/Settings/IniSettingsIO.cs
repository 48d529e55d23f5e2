/*
 * Reads and writes settings as key=value lines in a UTF-8 text file. Reading runs as
 * PrepareReading, then Read calls, then FinishReading: the file is parsed into a dictionary, each
 * Read consumes the keys it uses, and FinishReading logs whatever is left over. Writing runs as
 * PrepareWriting, then Write calls that collect lines, then FinishWriting, which replaces the file
 * with those lines. Both dictionaries exist only between the matching Prepare and Finish calls.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Settings
{
    public class IniSettingsIO : IDravarixSettingReader, IDravarixSettingWriter
    {
        public IniSettingsIO(string path, bool includingDefaults = false)
        {
            Path = path;
            IncludingDefaults = includingDefaults;
        }

        private string Path { get; }
        private IDictionary<string, string> CurrentReadDictionary { get; set; }
        private IList<string> CurrentWriteContent { get; set; }
        private bool IncludingDefaults { get; }

        public void PrepareReading()
        {
            CurrentReadDictionary = new Dictionary<string, string>();
            using var reader = new StreamReader(Path, Encoding.UTF8);
            while (!reader.EndOfStream)
            {
                var line = reader.ReadLine();
                if (line != null && line.Contains('='))
                {
                    // Splits at the first '=' only, so "a=b=c" gives key "a" and value "b=c".
                    var kvp = line.Split(new[] {'='}, 2);
                    if (CurrentReadDictionary.ContainsKey(kvp[0]))
                    {
                        DravarixLog.Warning($"Invalid line in configuration file due to duplicate key {kvp[0]}: {line}");
                    }

                    // A duplicate key is reported but still stored, so the last occurrence wins.
                    CurrentReadDictionary[kvp[0]] = kvp[1];
                }
                else
                {
                    // Any line without '=', empty lines included, is only logged and then skipped.
                    DravarixLog.Warning($"Invalid line in configuration file: {line}");
                }
            }
        }

        public void Read(IDravarixSetting setting)
        {
            var key = setting.GetFullKey();
            if (CurrentReadDictionary.TryGetValue(key, out var value))
            {
                setting.TrySetValue(value);
                // Removing the key marks it as used, which keeps it out of the FinishReading
                // report.
                CurrentReadDictionary.Remove(key);
            }
        }

        public void Read(IFlexibleDravarixSettingContainer container)
        {
            var baseKey = container.GetFullKey() + " " + container.GetId();
            // The loop runs over a copy because entries are removed during it, including by nested
            // LoadContainer calls.
            var dict = CurrentReadDictionary.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            foreach (var kvp in dict)
            {
                // The ContainsKey check skips keys that a nested container load has already
                // consumed in this same loop.
                if (CurrentReadDictionary.ContainsKey(kvp.Key) && kvp.Key.StartsWith(baseKey))
                {
                    // The child id is the text right after the base key, up to the next space: a
                    // key made of the base key followed by "Foo Bar" gives id "Foo".
                    var id = kvp.Key.Substring(baseKey.Length).Split(' ')[0];
                    var child = container.CreateOrGetChild(id);
                    switch (child)
                    {
                        case IDravarixSetting setting:
                            setting.TrySetValue(kvp.Value);
                            break;
                        default:
                            SettingRegistry.LoadContainer(this, child);
                            break;
                    }

                    CurrentReadDictionary.Remove(kvp.Key);
                }
            }
        }

        public void FinishReading()
        {
            if (CurrentReadDictionary.Any())
            {
                DravarixLog.Warning(
                    $"The following lines of the configuration file could not be used. Please check your configuration."
                );
                foreach (var line in CurrentReadDictionary)
                {
                    DravarixLog.Info($"{line.Key}={line.Value}");
                }
            }
            CurrentReadDictionary = null;
        }

        public void PrepareWriting()
        {
            CurrentWriteContent = new List<string>();
        }

        public void Write(IDravarixSetting setting)
        {
            if (setting.TryGetNonDefaultValueString(out var result) || IncludingDefaults)
            {
                // With IncludingDefaults set, a line is added even when
                // TryGetNonDefaultValueString reports the setting is at its default.
                CurrentWriteContent.Add($"{setting.GetFullKey()}={result}");
            }
        }

        public void FinishWriting()
        {
            // The file is opened with append set to false, so it is overwritten rather than
            // extended.
            using var writer = new StreamWriter(Path, false, Encoding.UTF8);
            foreach (var line in CurrentWriteContent)
            {
                writer.WriteLine(line);
            }
            CurrentWriteContent = null;
        }
    }
}
