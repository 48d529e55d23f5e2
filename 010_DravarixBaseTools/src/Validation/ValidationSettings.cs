/*
 * Declares the validation settings tree: a root Validation container with Report, Drawing and
 * Revision children. Each child holds a force flag that decides whether AutoValidation runs at
 * all, plus flags for showing errors and warnings and for stopping on them. The root also holds
 * the PrivilegedUsers list, which exempts users from being stopped. All defaults are false except
 * the report force and log flags, which follow ValidationFeatures.LogToReportDefault.
 */
using Dravarix.Base.Addin.Settings;

namespace Dravarix.Base.Tools.Validation
{
    
    public static class ValidationSettings
    {
        /// <summary>
        /// Static fields initialise in textual order, so this root must stay above the child
        /// containers that call AddChildContainer on it.
        /// </summary>
        internal static readonly IDravarixSettingContainer Validation = new DravarixSettingContainer("Validation");
        
        internal static readonly IDravarixSettingContainer Report = Validation.AddChildContainer("Report");
        /// <summary>
        /// ValidationFeatures.LogToReportDefault is read when this class is first initialised;
        /// setting it afterwards does not change these defaults.
        /// </summary>
        internal static readonly BooleanDravarixSetting ForceReport = new BooleanDravarixSetting("ForceReport", Report, ValidationFeatures.LogToReportDefault);
        public static readonly BooleanDravarixSetting LogToReport = new BooleanDravarixSetting("LogToReport", Report, ValidationFeatures.LogToReportDefault);
        internal static readonly BooleanDravarixSetting ShowErrorToReporter = new BooleanDravarixSetting("ErrorToReporter", Report, false);
        internal static readonly BooleanDravarixSetting ShowWarningToReporter = new BooleanDravarixSetting("WarningToReporter", Report, false);
        internal static readonly BooleanDravarixSetting ErrorStopsReport = new BooleanDravarixSetting("ErrorStopsReport", Report, false);
        internal static readonly BooleanDravarixSetting WarningStopsReport = new BooleanDravarixSetting("WarningStopsReport", Report, false);

        
        internal static readonly IDravarixSettingContainer Drawing = Validation.AddChildContainer("Drawing");
        internal static readonly BooleanDravarixSetting ForceDrawing = new BooleanDravarixSetting("ForceDrawing", Drawing, false);
        internal static readonly BooleanDravarixSetting ShowErrorToDrawer = new BooleanDravarixSetting("ShowErrorToDrawer", Drawing, false);
        internal static readonly BooleanDravarixSetting ShowWarningToDrawer = new BooleanDravarixSetting("ShowWarningToDrawer", Drawing, false);
        internal static readonly BooleanDravarixSetting ErrorStopsDrawing = new BooleanDravarixSetting("ErrorStopsDrawing", Drawing, false);
        internal static readonly BooleanDravarixSetting WarningStopsDrawing = new BooleanDravarixSetting("WarningStopsDrawing", Report, false);

        
        internal static readonly IDravarixSettingContainer Revision = Validation.AddChildContainer("Revision");
        internal static readonly BooleanDravarixSetting ForceRevision = new BooleanDravarixSetting("ForceRevision", Revision, false);
        internal static readonly BooleanDravarixSetting ShowErrorToRevisioner = new BooleanDravarixSetting("ShowErrorToRevisioner", Revision, false);
        internal static readonly BooleanDravarixSetting ShowWarningToRevisioner = new BooleanDravarixSetting("ShowWarningToRevisioner", Revision, false);
        internal static readonly BooleanDravarixSetting ErrorStopsRevision = new BooleanDravarixSetting("ErrorStopsRevision", Revision, false);
        internal static readonly BooleanDravarixSetting WarningStopsRevision = new BooleanDravarixSetting("WarningStopsRevision", Revision, false);
        
        /// <summary>
        /// Holds names separated by single spaces, matched in AutoValidation.DetectPrivilegedUser.
        /// </summary>
        internal static readonly StringDravarixSetting PrivilegedUsers = new StringDravarixSetting("PrivilegedUsers", Validation, "");
    }
}
