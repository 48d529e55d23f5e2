using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Construction.Synchronizing
{
    /// <summary>
    /// Static class providing methods that coordinate the behavioral changes between BsPtools instances of the same type on the changing of <see cref="IAddinElement"/>s
    /// </summary>
    /// <remarks>A BsPtools instance that uses data related to a given <see cref="IAddinElement"/>  causes a new BsPtools instance being opened representing the same BsPTeam construction.
    /// Thus, there may exists multiple instances that have settings related to  an changeable <see cref="IAddinElement"/>.
    /// E.g. a <see cref="IPipeSupportTool"/> that relies on three temporary <see cref="IAttaLike"/>s which is the three <see cref="IAttaLike"/> of a existing construction to be modified and represents a new <see cref="IPipeSupport"/>.
    /// However, while doing the modification, one may select a different elevation of a certain <see cref="IElement"/> which causes the underlying tool have changed but also outdates all other open instances of the <see cref="IPipeSupportTool"/>.
    /// </remarks>
    public static class ToolCoordination
    {

        private static IList<ITool> Tools { get; } = new List<ITool>();


        private static IDictionary<ITool, HashSet<IAddinElement>> TouchedElements { get; } = new Dictionary<ITool, HashSet<IAddinElement>>();

        public static void Register(ITool tool)
        {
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

            foreach (ITool otherTool in Tools)
            {
                otherTool.OnOtherToolClosed();
            }
        }

        private static IEnumerable<ITool> OtherTools(this ITool tool) => Tools.Where(t => t != null && !t.Equals(tool));

        /// <summary>
        /// <see cref="ITool.Reload"/> the given tool if any of the managed Elements is being changed by other BsPtool instances.
        /// </summary>
        /// <param name="tool"></param>
        public static void ReloadIfWatched(this ITool tool)
        {
            var toolElements = tool.TouchedElements.ToArray();
            if (OtherTools(tool).SelectMany(t => t.TouchedElements).Where(e=>e.IsUsable()).Any(toolElements.Contains))
            {
                tool.Reload();
            }
        }

        /// <summary>
        /// Invokes <see cref="ITool.Reload"/> of the given <see cref="ITool"/> in case any registered element was changed previously.
        /// </summary>
        /// <param name="tool">The BsPtool instance to be checked</param>
        /// <remarks>Must be used immediately after launch of the GUI</remarks>
        public static void ReloadOnChange(this ITool tool)
        {
            if (!Tools.Contains(tool))
                return;

            var toolElements = tool.TouchedElements.ToArray();
            //Case: An element of the tool was reloaded.
            if (toolElements.Any(e => !e.IsUsable()))
            {
                tool.Reload();
            }
            else
            {
                if (TouchedElements[tool].Count == 0) return; //Case: Nothing was changed. 

                //Case: One element of the tool was changed
                if (toolElements.Any(e => TouchedElements[tool].Contains(e)))
                {
                    tool.Reload();
                }
            }

            TouchedElements[tool].Clear();
        }

        public static void RegisterChange(this ITool tool)
        {
            foreach (var other in tool.OtherTools())
            {
                TouchedElements[other].UnionWith(tool.TouchedElements);
            }
        }

        public static bool IsAnyBlocked(this ITool asker, out ITool blocker, params IElement[] elements) => asker.IsAnyBlocked(out blocker, elements.AsEnumerable());

        public static bool IsAnyBlocked(this ITool asker, out ITool blocker, IEnumerable<IAddinElement> elements)
        {
            var all = elements.GetAllRelatedElementsOf();
            foreach (var other in asker.OtherTools())
            {
                if (all.Overlaps(other.BlockedElements.Where(e=>e.IsUsable())))
                {
                    blocker = other;
                    return true;
                }
            }

            blocker = null;
            return false;
        }
    }
}
