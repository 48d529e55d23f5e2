/*
 * Opens a named tool and makes a given element current in it. Each method returns at once for an
 * unusable element. Otherwise it looks the tool up by name in AppTools, loads and shows it with a
 * new PmlToolLoader, and only then sets Current.Element.
 */
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Elements;
using Dravarix.Core.Exceptions;
using Dravarix.Core.PmlNet;
using System;

namespace Dravarix.Core.Interop.WindowsForms
{
    public static class ToolInteraction
    {
        public static Action<IAddinElement> ValidateElement { get; set; }

        public static void OpenPipeworkTool(Elements.IElement element)
        {
            if (!element.IsUsable())
                return;

            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                new PmlToolLoader().LoadAndShow(AppTools.GetOrNull("Pipework"));
                Current.Element = element;
            });
        }

        public static void OpenSteelworkTool(Elements.IElement element)
        {
            if (!element.IsUsable())
                return;

            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                new PmlToolLoader().LoadAndShow(AppTools.GetOrNull("Steelwork"));
                Current.Element = element;
            });
        }
    }
}
