/*
 * Wires the Aveva-specific implementations into the shared addin hooks: the main view when running
 * inside a module, the hint and warning text enhancers, a graphical-aids factory, the picker
 * factory and the pipework and steelwork tool openers. Initialize sets its flag only after every
 * hook is assigned, and later calls return at once.
 */
using Dravarix.Base.Addin;
using Dravarix.Core.Interop.Design;
using Dravarix.Core.Interop.Design.Highlighting;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Interop.EventDrivenGraphics;
using Dravarix.Core.Interop.GraphicalAid;
using Dravarix.Core.Interop.WindowsForms;
using Dravarix.Core.PmlNet;
using Dravarix.Base.Addin.Picking;
using Dravarix.Base.Tools;

namespace Dravarix.Core.Interop
{
    public static class AvevaInteropConfiguration
    {
        private static bool Initialized { get; set; }

        public static void Initialize()
        {
            if (Initialized)
            {
                return;
            }

            // Without a loaded module the main view is not assigned here.
            if (PmlEnvironment.AvevaModule != AvevaModule.None)
            {
                AddinConfiguration.MainView = AvevaMainView.Instance;
            }

            AddinConfiguration.Hints = new Enhancer("cyan");
            AddinConfiguration.Warnings = new Enhancer("brightred");

            AddinConfiguration.GraphicalAidsFunc = shortId => new StyledGraphicalAids(AidNumbers.Add("Dravarix" + DravarixAddin.Customer + shortId), AidLineStyle.Solid, DefaultPdmsColor.Green, 20);

            Picking.CreatePickerFunc = (container, mode, shortId, prompt) => new AvevaPicker(container, mode, shortId, prompt);

            ToolInteraction.OpenPipeworkTool = AvevaToolInteraction.OpenPipeworkTool;
            ToolInteraction.OpenSteelworkTool = AvevaToolInteraction.OpenSteelworkTool;

            Initialized = true;
        }
    }
}
