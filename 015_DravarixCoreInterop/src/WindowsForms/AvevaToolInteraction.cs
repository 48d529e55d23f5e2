/*
 * Opens the pipework or steelwork PML tool for an element and makes that element current; both
 * methods take the same steps and differ only in the tool name they look up.
 */
using System;
using System.Windows.Forms;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Utils.App;
using Dravarix.Core.PmlNet;
using Current = Dravarix.Base.Addin.Elements.Current;

namespace Dravarix.Core.Interop.WindowsForms
{
    public static class AvevaToolInteraction
    {
        public static void OpenPipeworkTool(IAddinElement element)
        {
            // An element that fails the usability check opens nothing and leaves the current
            // element unchanged.
            if (!element.IsUsable())
            {
                return;
            }

            ExceptionHandling.WarnAndIgnoreException(() =>
                                                     {
                                                         new PmlToolLoader().LoadAndShow(AppTools.GetOrNull("Pipework"));
                                                         // The element becomes current only after the tool
                                                         // has loaded and been shown; if that step throws,
                                                         // this assignment is skipped.
                                                         Current.Element = element;
                                                     }, "Unhandled Exception");
        }

        public static void OpenSteelworkTool(IAddinElement element)
        {
            if (!element.IsUsable())
            {
                return;
            }

            ExceptionHandling.WarnAndIgnoreException(() =>
                                                     {
                                                         new PmlToolLoader().LoadAndShow(AppTools.GetOrNull("Steelwork"));
                                                         Current.Element = element;
                                                     }, "Unhandled Exception");
        }
    }
}
