/*
 * Tracks which add-in elements each registered tool has been affected by, so that a tool reloads
 * only when another tool changed something it shows. A tool that changes elements calls
 * RegisterChange, which adds its touched elements to the record of every other registered tool.
 * Later, ReloadOnChange compares a tool's own touched elements with its record, reloads if needed
 * and clears the record. The helper class maps elements to the steel shapes that contain them,
 * giving tools a common set to compare.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;

namespace Dravarix.Base.Tools
{
    public static class ToolCoordination
    {
        /// <summary>
        /// Registration order list; only tools in it take part in change propagation.
        /// </summary>
        private static IList<ITool> Tools { get; } = new List<ITool>();

        /// <summary>
        /// Elements changed by other tools since this tool last checked, keyed by tool. This is
        /// separate from the ITool.TouchedElements property, which is the tool's own current set.
        /// </summary>
        private static IDictionary<ITool, HashSet<IAddinElement>> TouchedElements { get; } =
            new Dictionary<ITool, HashSet<IAddinElement>>();

        public static void Register(ITool tool)
        {
            // A duplicate registration is ignored, so an existing record is not reset.
            if (!Tools.Contains(tool))
            {
                Tools.Add(tool);
                TouchedElements[tool] = new HashSet<IAddinElement>();
            }
        }

        public static void Deregister(ITool tool)
        {
            if (Tools.Contains(tool))
            {
                Tools.Remove(tool);
                TouchedElements.Remove(tool);
            }
        }

        /// <summary>
        /// Skips null entries and the tool itself, compared with Equals.
        /// </summary>
        private static IEnumerable<ITool> OtherTools(this ITool tool) => Tools.Where(t => t != null && !t.Equals(tool));

        public static void ReloadOnChange(this ITool tool)
        {
            if (!Tools.Contains(tool))
            {
                return;
            }

            // Snapshot of the tool's own elements. For example, if another tool recorded {x, y}
            // and this tool shows {y, z}, the shared y triggers a reload.
            var currentElements = tool.TouchedElements.ToArray();
            // An element that is no longer usable forces a reload even when nothing was recorded.
            if (currentElements.Any(e => !e.IsUsable()))
            {
                tool.Reload();
            }
            else if (TouchedElements[tool].Count != 0 &&
                     currentElements.Any(e => TouchedElements[tool].Contains(e)))
            {
                tool.Reload();
            }

            // The record is cleared whether or not a reload happened, so each change triggers at
            // most one reload.
            TouchedElements[tool].Clear();
        }

        public static void RegisterChange(this ITool tool)
        {
            foreach (var other in OtherTools(tool))
            {
                // Every tool returned by OtherTools is registered, so its dictionary entry exists.
                TouchedElements[other].UnionWith(tool.TouchedElements);
            }
        }
    }

    public class ToolCoordinationUtils
    {
        public static HashSet<IAddinElement> GetSteelContainerElementsOf(params IAddinElement[] elements)
        {
            return GetSteelContainerElementsOf(elements.AsEnumerable());
        }
        
        public static HashSet<IAddinElement> GetSteelContainerElementsOf(IEnumerable<IAddinElement> elements)
        {
            var steelContainerElements = new HashSet<IAddinElement>();

            // A null input yields an empty set rather than an exception.
            if (elements == null)
            {
                return steelContainerElements;
            }

            // Unusable elements are skipped. Because the result is a set, two attachments on the
            // same owner give one shape.
            foreach (var element in elements.Where(e => e.IsUsable()))
            {
                if (CatalogConfiguration.TryGetShape(element, out var shape))
                {
                    steelContainerElements.Add(shape);
                }

                // Attachment elements also contribute the shape of their owner, when the owner
                // resolves to one.
                if (element is IAddinAttaElement addinAttaElement)
                {
                    var owning = addinAttaElement.OwningOrNull;
                    if (owning != null && CatalogConfiguration.TryGetShape(owning, out var shapeParent))
                    {
                        steelContainerElements.Add(shapeParent);
                    }
                }
            }

            return steelContainerElements;
        }
    }
}
