/*
 * Keeps a process-wide list of named tools, each pairing a name with a delegate that builds a
 * Windows Forms form. Add registers a tool and returns it, and GetOrNull finds one by name.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using Dravarix.Base.Utils;

namespace Dravarix.Core.App
{
    public static class AppTools
    {
        internal static IList<IAppTool> Tools { get; } = new List<IAppTool>();
        internal static IDictionary<string, Form> Forms { get; } = new Dictionary<string, Form>();

        public static IAppTool Add(string name, Func<Form> createForm)
        {
            var tool = new AppTool(name, createForm);
            Tools.Add(tool);
            return tool;
        }

        /// <summary>
        /// Matches names with ordinal, case-sensitive equality and returns null if none match. Add
        /// accepts duplicate names, so the earliest registration wins.
        /// </summary>
        public static IAppTool GetOrNull(string name) => Tools.FirstOrDefault(t => t.Name.Equals(name));
    }

    public class AppTool : IAppTool
    {
        public string Name { get; }
        public Func<Form> CreateForm { get; }

        public AppTool(string name, Func<Form> createForm)
        {
            Name = name;
            CreateForm = createForm;
        }
    }
}
