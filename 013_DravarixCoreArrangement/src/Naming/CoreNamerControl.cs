/*
 * Settings panel that ties three naming editors to the element namers of the global auto-namer and
 * shows a help text listing the naming keywords. The constructor does nothing more in design mode.
 * Otherwise it binds the Support, MainAtta and SubAtta namers inside ExecuteAndRefresh, and it
 * disables the whole panel when the auto-namer is not a CoreNamer. The two buttons load the first
 * and second registered presettings into the active CoreNamer. RefreshControl rebuilds the help
 * text from the current hierarchy configuration.
 */
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Addin.Naming;
using Dravarix.Core.Hierarchy;

namespace Dravarix.Core.Arrangement.Naming
{
    public partial class CoreNamerControl : DravarixUserControl, ISettingControl
    {
        #region Constructor

        public CoreNamerControl()
        {
            InitializeComponent();

            // In the designer the control stops here, so it never reaches the global Namer or the
            // presetting list.
            if (this.InDesignMode())
                return;

            ExecuteAndRefresh(() =>
            {
                CoreNamer coreNamer = Namer.AutoNamer as CoreNamer;
                // Any other kind of IAutoNamer has no per-element namers to bind, so the panel is
                // greyed out rather than left editable.
                if (coreNamer == null)
                {
                    Enabled = false;
                    return;
                }

                // Each editor works on the namer of one element type, which assumes the CoreNamer
                // holds entries for all three types.
                SupportNaming.CoreElementNamer = coreNamer.Namers[NamingElementType.Support];
                MainAttaNaming.CoreElementNamer = coreNamer.Namers[NamingElementType.MainAtta];
                SubAttaNaming.CoreElementNamer = coreNamer.Namers[NamingElementType.SubAtta];
                // The sub-attachment editor is bound even when it is hidden, so only its
                // visibility depends on the feature flag.
                SubAttaNaming.Visible = NamingFeatures.WithSubAttas;

                // Indexes 0 and 1 require at least two presettings to be registered before this
                // panel is built, which AvevaCatalogLoader.Startup does when it is given no namer.
                LoadExample1.Text = "Load " + CoreNamerPresettings.All[0].Caption;
                LoadExample2.Text = "Load " + CoreNamerPresettings.All[1].Caption;
            });
        }

        #endregion

        #region Implementation

        public override void RefreshControl()
        {
            // Type names are read on each refresh, so the keyword help follows the hierarchy
            // configuration that is current at that moment.
            string attaName = Hierarchy.HierarchyConfigs.Current.AttaMode.GetElementTypeName();
            string supportName = Hierarchy.HierarchyConfigs.Current.SupportMode.GetElementTypeName();

            Remarks.Text = "Please specify the desired naming settings for the support (secondary steel), the main pipe support (i.e. pipe shoe) and subordinated "
                + "pipe support items (i.e. steel clamps) on the left side.\r\n"
                + "Please note, that the Prefix and Suffix fields can contain PML 1 code, if it is placed in brackets.\r\n\r\n"
                + "Additionally, the following key words can be used:\r\n\r\n"
                + "{Atta}: The first main " + attaName + " of a support\r\n"
                + "{Branch}: The branch of the main " + attaName + "\r\n"
                + "{Pipe}: The pipe of the main " + attaName + "\r\n"
                + "{Elevation}: The elevation of the main " + attaName + "\r\n"
                + "{Support}: The main container of the support (" + supportName + ")\r\n"
                + "{Structure}: The owning STRU of the main container\r\n"
                + "{Zone}: The owing ZONE of the main container\r\n"
                + "{Site}: The owning SITE of the main container\r\n\r\n"
                + "You can use the following buttons to apply sample naming schemes. Please note, that your schemes will be instantly overwritten.";
        }

        /// <summary>
        /// The presetting replaces the current scheme at once, and the null-conditional call makes
        /// the click do nothing when the auto-namer is not a CoreNamer.
        /// </summary>
        private void LoadExample1_Click(object sender, System.EventArgs e)
        {
            ExecuteAndRefresh(() =>
            {
                (Namer.AutoNamer as CoreNamer)?.LoadPresetting(CoreNamerPresettings.All[0]);
            });
        }

        /// <summary>
        /// Same as the first button, but it loads the presetting at index 1.
        /// </summary>
        private void LoadExample2_Click(object sender, System.EventArgs e)
        {
            ExecuteAndRefresh(() =>
            {
                (Namer.AutoNamer as CoreNamer)?.LoadPresetting(CoreNamerPresettings.All[1]);
            });
        }

        #endregion
    }
}
