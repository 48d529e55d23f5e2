using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.UserInterface;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Elements;
using Dravarix.Core.Geometry;
using Dravarix.Core.Interop.WindowsForms.TextBoxes;
using Dravarix.Core.PmlNet;
using TextBox = System.Windows.Forms.TextBox;

namespace Dravarix.Core.Interop
{
    public static class StorableToolFeatures
    {
        /// <summary>
        /// Persist and reaload tool settings on startup?
        /// </summary>
        public static bool StoringEnabled { get; set; }
    }

    public class ToolConfig
    {
        /// <summary>
        /// Name of the tool
        /// </summary>
        public string ToolName { get; set; }

        /// <summary>
        /// List of actions to get/set settings
        /// </summary>
        private List<ToolConfigAction> Actions { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="toolName">Name of the tool</param>
        public ToolConfig(string toolName = "")
        {
            ToolName = toolName;
            Actions = new List<ToolConfigAction>();
        }

        /// <summary>
        /// Add another tool config action.
        /// </summary>
        /// <param name="other">Some other configuration</param>
        public void Include(ToolConfig other)
        {
            if (other != null)
            {
                Actions.AddRange(other.Actions);
            }
        }

        /// <summary>
        /// Add a config action to store and reload a string setting.
        /// </summary>
        /// <param name="key">Identified of the setting</param>
        /// <param name="getAction">Function to get the current setting</param>
        /// <param name="setAction">Action to set the restored setting</param>
        public void Add(string key, Func<string> getAction, Action<string> setAction)
        {
            Actions.Add(new ToolConfigAction(key, getAction, setAction));
        }

        /// <summary>
        /// Add a config action to store and reload a bool setting.
        /// </summary>
        /// <param name="key">Identified of the setting</param>
        /// <param name="getAction">Function to get the current setting</param>
        /// <param name="setAction">Action to set the restored setting</param>
        public void Add(string key, Func<bool> getAction, Action<bool> setAction)
        {
            if (key != null)
            {
                Add(key, () => getAction().ToString(), s => { if (bool.TryParse(s, out var value)) setAction(value); });
            }
        }

        /// <summary>
        /// Add a config action to store and reload a double setting.
        /// </summary>
        /// <param name="key">Identified of the setting</param>
        /// <param name="getAction">Function to get the current setting</param>
        /// <param name="setAction">Action to set the restored setting</param>
        public void Add(string key, Func<double> getAction, Action<double> setAction)
        {
            if (key != null)
            {
                Add(key,
                    () => getAction().ToString(CultureInfo.InvariantCulture),
                    s => { if (double.TryParse(s, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var value)) setAction(value); });
            }
        }

        /// <summary>
        /// Add a config action to store and reload a enum setting.
        /// </summary>
        /// <param name="getAction">Function to get the current setting</param>
        /// <param name="setAction">Action to set the restored setting</param>
        /// <typeparam name="T">Enum type that is stored in the checked combobox</typeparam>
        public void Add<T>(Func<T> getAction, Action<T> setAction) where T : struct, IConvertible
        {
            Add(typeof(T).Name,
                () => getAction().ToString(),
                s => { if (EnumUtils.TryParse<T>(s, out var value)) setAction(value); });
        }

        /// <summary>
        /// Add a config action to store and reload a IdEntity setting.
        /// </summary>
        /// <param name="comboBox">For user to select an item in the combobox</param>
        /// <param name="setAction">Action to set the restored setting</param>
        /// <typeparam name="T">IdEntity type that is stored in the combobox</typeparam>
        public void Add<T>(ComboBox comboBox, Action<T> setAction) where T : class, IStorableObject
        {
            if (comboBox != null)
            {
                Add(comboBox.Name,
                    () => (comboBox.SelectedItem as T)?.Id,
                    s =>
                    {
                        var value = comboBox.Items.OfType<T>().FirstOrDefault(i => i.Id == s);
                        if (value != null) { setAction(value); }
                    });
            }
        }

        /// <summary>
        /// Add a config action to store and reload a IElement setting.
        /// </summary>
        /// <param name="key">Identified of the setting</param>
        /// <param name="getAction">Function to get the current setting</param>
        /// <param name="setAction">Action to set the restored settin</param>
        /// <typeparam name="T">IElement type that is stored</typeparam>
        public void Add<T>(string key, Func<T> getAction, Action<T> setAction) where T : class, IElement
        {
            Add(key,
                () => getAction()?.FullName,
                s => { if (ElementFactory.TryGet<T>(s, out var value)) setAction(value); });
        }

        /// <summary>
        /// Add a config action to store and reload a bool setting from a checkbox.
        /// </summary>
        /// <param name="checkBox">For user to select checked or not</param>
        /// <param name="setAction">Action to set the restored setting</param>
        public void Add(CheckBox checkBox, Action<bool> setAction)
        {
            Add(checkBox.Name, () => checkBox.Checked, setAction);
        }

        /// <summary>
        /// Add a config action to store and reload a string setting from a textbox.
        /// </summary>
        /// <param name="textBox">For user to enter some text</param>
        /// <param name="setAction">Action to set the restored setting</param>
        public void Add(TextBox textBox, Action<string> setAction)
        {
            if (textBox != null)
            {
                Add(textBox.Name, () => textBox.Text, setAction);
            }
        }

        /// <summary>
        /// Add a config action to store and reload a double setting from a distance text-box.
        /// </summary>
        /// <param name="textBox">For user to enter some text</param>
        /// <param name="setAction">Action to set the restored setting</param>
        public void Add(DistanceTextBox textBox, Action<double> setAction)
        {
            Add(textBox.Name,
                () => textBox.Value.ToString(CultureInfo.InvariantCulture),
                s => { if (double.TryParse(s, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var value)) setAction(value); });
        }

        /// <summary>
        /// Add a config action to store and reload a double setting from a position text-box.
        /// </summary>
        /// <param name="textBox">For user to enter some text</param>
        /// <param name="setAction">Action to set the restored setting</param>
        public void Add(PositionTextBox textBox, Action<IPosition> setAction)
        {
            Add(textBox.Name,
                () => textBox.ValueOrNull?.ToPmlFormat(),
                s => { if (s.TryCreate(out var value)) setAction(value); });
        }

        /// <summary>
        /// Add a config action to store and reload enum stored in radio boxes (a radio box group) for one setting.
        /// </summary>
        /// <param name="key">Identified of the setting</param>
        /// <param name="radios">Radio buttons with tag of possible settings</param>
        /// <param name="setAction">Action to set the restored setting</param>
        /// <typeparam name="T">Enum type that is stored in the radios</typeparam>
        public void Add<T>(string key, ICollection<RadioButton> radios, Action<T> setAction) where T : struct
        {
            Add(key,
                () => ((T)radios.First(c => c.Checked).Tag).ToString(),
                t =>
                {
                    var value = radios.Select(r => r.Tag).OfType<T>().Cast<T?>().FirstOrDefault(s => s.ToString() == t);
                    if (value.HasValue) { setAction(value.Value); }
                });
        }

        /// <summary>
        /// Add a config action to store and reload a state by find it using its caption in the storage.
        /// </summary>
        /// <param name="storage">Storage with pre-set states</param>
        /// <param name="controlsWithTags">Controls with tags that specify a caption of a state</param>
        public void Add(StateStorage storage, ICollection<Control> controlsWithTags)
        {
            Add(storage.Group.Caption,
                () => storage.GetFirstOrNull()?.Caption,
                s => { if (controlsWithTags.TryGetStateWithCaptionOrNull(s, out var value)) storage.Set(value); });
        }

        private string GetFullPath()
        {
            return Path.Combine(
                PmlEnvironment.UserPath,
                DravarixAddin.Customer + "-" + PmlProject.Code + "-" + ToolName + ".cfg");
        }

        /// <summary>
        /// Store settings to the user's path.
        /// </summary>
        public void Save()
        {
            ICollection<string> lines = new List<string>();
            foreach (var action in Actions)
            {
                lines.Add(action.Key + "=" + action.GetStringFunc());
            }

            File.WriteAllText(GetFullPath(), string.Join("\n", lines.ToArray()), Encoding.UTF8);
        }

        /// <summary>
        /// Load settings from the user's path.
        /// </summary>
        public void Load()
        {
            if (!File.Exists(GetFullPath())) { return; }

            var lines = File.ReadAllLines(GetFullPath(), Encoding.UTF8);
            foreach (var line in lines)
            {
                var index = line.IndexOf('=');
                if (index >= 0)
                {
                    var key = line.Substring(0, index);
                    var setting = line.Substring(index + 1);
                    var configAction = Actions.FirstOrDefault(a => a.Key == key);
                    if (configAction != null) { configAction.SetValueAction(setting); }
                }
            }
        }
    }

    public class ToolConfigAction
    {
        public string Key { get; }
        public Func<string> GetStringFunc { get; }
        public Action<string> SetValueAction { get; }

        public ToolConfigAction(string key, Func<string> getStringFunc, Action<string> setValueAction)
        {
            Key = key;
            GetStringFunc = getStringFunc;
            SetValueAction = setValueAction;
        }
    }
}
