using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Addin.WindowsForms
{
    /// <summary>
    ///     The settings of a tool, stored as lines `key=value` in a file of the user per project and tool.
    /// </summary>
    public class ToolConfig
    {
        public ToolConfig(string toolName = "")
        {
            ToolName = toolName;
        }

        public string ToolName { get; set; }

        private List<(string Key, Func<string> GetString, Action<string> SetValue)> Actions { get; } =
            new List<(string Key, Func<string> GetString, Action<string> SetValue)>();

        /// <summary>
        ///     Adds a setting that is stored as string.
        /// </summary>
        public void Add(string key, Func<string> getAction, Action<string> setAction)
        {
            Actions.Add((key, getAction, setAction));
        }

        /// <summary>
        ///     Adds an enum setting, stored under the name of the enum.
        /// </summary>
        public void Add<T>(Func<T> getAction, Action<T> setAction) where T : struct, IConvertible
        {
            Add(typeof(T).Name, () => getAction().ToString(), s =>
            {
                if (Enum.TryParse<T>(s, out var value))
                {
                    setAction(value);
                }
            });
        }

        /// <summary>
        ///     Adds the checked state of a check box, stored under its name.
        /// </summary>
        public void Add(CheckBox checkBox, Action<bool> setAction)
        {
            Add(checkBox.Name, () => checkBox.Checked.ToString(), s =>
            {
                if (bool.TryParse(s, out var value))
                {
                    setAction(value);
                }
            });
        }

        private string GetFullPath()
        {
            return Path.Combine(
                AddinConfiguration.UserPath,
                DravarixAddin.Customer + "-" + AddinConfiguration.Project.Code + "-" + ToolName + ".cfg");
        }

        public void Save()
        {
            var lines = Actions.Select(action => action.Key + "=" + action.GetString());
            File.WriteAllText(GetFullPath(), string.Join("\n", lines.ToArray()), Encoding.UTF8);
        }

        public void Load()
        {
            if (!File.Exists(GetFullPath()))
            {
                return;
            }

            foreach (var line in File.ReadAllLines(GetFullPath(), Encoding.UTF8))
            {
                var index = line.IndexOf('=');
                if (index < 0)
                {
                    continue;
                }

                var key = line.Substring(0, index);
                var action = Actions.FirstOrDefault(a => a.Key == key);
                action.SetValue?.Invoke(line.Substring(index + 1));
            }
        }
    }
}
