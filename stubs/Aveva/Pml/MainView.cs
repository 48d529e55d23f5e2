// Stand-in of the CAD host's main 3D view in the design module, as PML reaches it (not a renderer): the view gadget
// that !!gphViews.views[1].fullName() names, and its camera: through point, view direction, radius (the gadget's
// member GADGET.radius, which "GADGET.radius = VALUE" sets) and parallel projection. !!gphViews.rotate(GADGET,
// POSITION) makes the position the point the view turns about, its through point; GADGET.refresh() redraws, which
// draws nothing here. The view's canvas stands in DruidNet's token table, where the code finds the gadget by name.
// Other modules have no main 3D view.
using System;
using Aveva.Core.Presentation.Druid;
using Aveva.Core.Geometry;
using Aveva.Core.Utilities.CommandLine;
using Aveva.Core.Utilities.Messaging;

namespace Stubs.Aveva
{
    internal static class MainView
    {
        internal const string Gadget = "!!mainView.view";

        private static readonly string Member = Gadget.Substring(2) + ".";

        internal static V3 Through { get; private set; }

        internal static V3 Direction { get; private set; }

        internal static bool IsParallel { get; private set; }

        internal static double Radius => (double)Command.Variables[Member + "radius"];

        /// <summary>The main view of a module that has one (DES), looking north through the origin.</summary>
        internal static void Open(string module)
        {
            foreach (var method in new[] { "gphViews.views[1].fullName", "gphViews.rotate", Member + "refresh" })
                Command.Methods.Remove(method);
            UI_TokenManager.Tokens.Remove(Gadget);
            if (!module.Equals("DES", StringComparison.OrdinalIgnoreCase)) return;
            UI_TokenManager.Tokens[Gadget] = new UI_Canvas(Gadget);
            Through = new V3(0, 0, 0);
            Direction = new V3(0, 1, 0);
            IsParallel = true;
            Command.Variables[Member + "radius"] = 10000.0;
            Command.Methods["gphViews.views[1].fullName"] = _ => Gadget;
            Command.Methods["gphViews.rotate"] = arguments =>
            {
                var parts = arguments.Split(new[] { ',' }, 2);
                Check(parts[0].Trim());
                if (parts.Length < 2 || !Position.Parse(parts[1], out var position, out var message))
                    throw new PdmsException(new PdmsError(46, 120, $"Cannot rotate through '{arguments}'"));
                Through = position.V;
                return true;
            };
            Command.Methods[Member + "refresh"] = _ => true;
        }

        /// <summary>Fails unless the gadget is the main view's.</summary>
        internal static void Check(string gadget)
        {
            if (!gadget.Equals(Gadget, StringComparison.OrdinalIgnoreCase) || !UI_TokenManager.Tokens.ContainsKey(Gadget))
                throw new PdmsException(new PdmsError(46, 121, $"{gadget} is not a view gadget"));
        }
    }
}
