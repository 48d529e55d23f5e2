// Stand-in of the CAD host's assembly Aveva.ApplicationFramework.Presentation: the services 012's
// PmlNet/Reflection (AvevaResourceManager, AvevaWindowManager, AvevaStatusBar) reads by reflection. The
// resource manager holds the resource sets loaded by name; the host's icon files are not on these machines,
// so a loaded set gives a blank 16x16 placeholder image for each name asked (and no icons); the window manager
// gives the host's main window (an empty form, not shown) and its status bar, which keeps its text. The types
// are internal, as the code reaches them by name only; the host stand-in registers the services on start.
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Aveva.ApplicationFramework;

namespace Aveva.ApplicationFramework.Presentation
{
    /// <summary>Registers the host's presentation services (DependencyResolver), once a program.</summary>
    public static class PresentationServices
    {
        private static bool Started;

        private static readonly WindowManager Windows = new WindowManager();

        /// <summary>The text the host's status bar shows.</summary>
        public static string StatusBarText => Windows.StatusBar.Text;

        public static void Start()
        {
            if (Started) return;
            DependencyResolver.Register<IResourceManager>(new ResourceManager());
            DependencyResolver.Register<IWindowManager>(Windows);
            Started = true;
        }
    }

    internal interface IResourceManager
    {
        IDictionary ResourceSets { get; }

        void LoadResourceFile(string resourceFile);

        Icon GetIcon(string resourceName, string resourceSetName);

        Image GetImage(string resourceName, string resourceSetName);
    }

    internal interface IWindowManager
    {
        bool Enabled { get; }

        Form MainForm { get; }

        StatusBar StatusBar { get; }
    }

    internal class StatusBar
    {
        public string Text { get; set; } = "";
    }

    internal class ResourceManager : IResourceManager
    {
        private readonly Hashtable Sets = new Hashtable();

        public IDictionary ResourceSets => Sets;

        public void LoadResourceFile(string resourceFile) => Sets[resourceFile] = resourceFile;

        public Icon GetIcon(string resourceName, string resourceSetName) => null;

        public Image GetImage(string resourceName, string resourceSetName) => Sets.ContainsKey(resourceSetName) ? new Bitmap(16, 16) : null;
    }

    internal class WindowManager : IWindowManager
    {
        public bool Enabled => true;

        private Form Main;

        public Form MainForm => Main ?? (Main = new Form { Text = "Main window", ShowInTaskbar = false });

        public StatusBar StatusBar { get; } = new StatusBar();
    }
}
