// Stand-in of the CAD host's user-interface objects in DruidNet that the code reads by reflection (015 GadgetEvents,
// DruidInternals): a UI object's name and its control (none here: the stand-in has no host windows), the canvas and
// button tool kinds, and the token manager's table of the objects the host's forms hold. The host stand-in puts the
// design module's main 3D view there (Stubs.Aveva MainView).
using System.Collections;
using System.Windows.Forms;

namespace Aveva.Core.Presentation.Druid
{
    public class UI_Object
    {
        public UI_Object(string name) { Name = name; }

        public string Name { get; }

        public Control Control => null;
    }

    public class UI_Canvas : UI_Object
    {
        public UI_Canvas(string name) : base(name) { }
    }

    public class UI_ButtonTool : UI_Object
    {
        public UI_ButtonTool(string name) : base(name) { }
    }

    public static class UI_TokenManager
    {
        public static readonly Hashtable Tokens = new Hashtable();
    }
}
