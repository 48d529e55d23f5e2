/*
 * Keeps a process-wide list of tools and a shared string-keyed form dictionary. Each tool pairs an
 * id with a form factory and an availability check. Add builds an AppTool and appends it, and
 * GetOrNull finds one by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Dravarix.Base.Utils.App
{
    public static class AppTools
    {
        public static IList<IAppTool> Tools { get; } = new List<IAppTool>();

        public static IDictionary<string, Form> Forms { get; } = new Dictionary<string, Form>();
        
        public static IAppTool Add(string toolId, Func<string, Form> createForm, Func<bool> isAvailable = null)
        {
            var appTool = new AppTool(toolId, createForm, isAvailable);
            Tools.Add(appTool);
            return appTool;
        }

        public static IAppTool GetOrNull(string toolId)
        {
           // Compares ids with case-sensitive string equality and returns the earliest match,
           // because Add accepts repeated ids.
           return Tools.FirstOrDefault(t => t.ToolId.Equals(toolId));
        }
    }

    public class AppTool : IAppTool
    {
        public AppTool(string toolId, Func<string, Form> createForm, Func<bool> isAvailable = null)
        {
            ToolId = toolId;
            CreateForm = createForm;
            // A tool given no check counts as always available.
            IsAvailable = isAvailable ?? (() => true);
        }

        public string ToolId { get; }
        public Func<string, Form> CreateForm { get; }
        public Func<bool> IsAvailable { get; }
    }
}
