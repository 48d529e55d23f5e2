/*
 * Process-wide feature switches, all false until something sets them. ShowQuickfix gates
 * quickfixes in Result, and LogToReportDefault seeds two report settings in ValidationSettings.
 */
namespace Dravarix.Base.Tools.Validation
{
    public static class ValidationFeatures
    {
        public static bool AllowAutoValidation {  get; set; }
        
        public static bool LogToReportDefault { get; set; }
        
        public static bool FullBackgroundValidation { get; set; }
        
        public static bool ShowToolOpener { get; set; }
        
        public static bool ShowQuickfix { get; set; }
    }
}
