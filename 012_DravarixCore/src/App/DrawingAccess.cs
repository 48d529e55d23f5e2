/*
 * Decides once, in the static constructor, whether Draw in Model can be used outside Draw/Draft,
 * and collects a readable reason for each unmet condition. IsAvailable then treats an empty list
 * as available and can show the reasons in a warning box. Because the check runs on first access,
 * AvevaFeatures.DrawInModel and the environment must be set before DrawingAccess is first touched;
 * later changes are not seen.
 */
using Aveva.Core.Database;
using Dravarix.Core.PmlNet;
using System;
using System.Collections.Generic;
using DravarixAddin = Dravarix.Base.Utils.App.DravarixAddin;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace Dravarix.Core.App
{
    public static class DrawingAccess
    {
        public static IList<string> ErrorMessages { get; }

        static DrawingAccess()
        {
            ErrorMessages = new List<string>();
            // This is an equality test, not a flag test, so only exactly DrawOrDraft skips all
            // checks and leaves the list empty.
            if (PmlEnvironment.AvevaModule == AvevaModule.DrawOrDraft) { return; }
            if (!AvevaFeatures.DrawInModel)
            {
                ErrorMessages.Add($"Drawing in Model is not available for {DravarixAddin.Name}");
                return;
            }
            if (CurrentAveva.Era == AvevaEra.PdmsGeneration)
            {
                ErrorMessages.Add("Drawing in Model requires at least E3D Design 3.1.");
                return;
            }
            // The value is lower-cased, so TRUE also passes; an unset variable becomes empty and
            // is reported as unset.
            var environmentVariable = Environment.GetEnvironmentVariable("AVEVA_E3D_DRAWINMODEL")?.ToLowerInvariant() ?? "";
            if (environmentVariable != "true") { ErrorMessages.Add($"The environment variable AVEVA_E3D_DRAWINMODEL must be set to true, but is currently {(string.IsNullOrEmpty(environmentVariable) ? "unset" : environmentVariable)}."); }
            if (MDB.CurrentMDB.WriteMode(DbType.Draft) != DbWriteMode.ReadWrite)
            {
                ErrorMessages.Add("Design has no Read/Write access for Draft databases. This must be set in Admin via Module Definitions => Select DESIGN => Advanced Settings... => For Draft select the Read/Write-entry.");
            }
            // The early returns above leave a single message without these headers. For example, a
            // wrong variable plus read-only Draft access gives four entries.
            if (ErrorMessages.Count > 0)
            {
                ErrorMessages.Insert(0, "You are not in Draw and not all settings for Draw in Model are made.");
                ErrorMessages.Insert(1, "The following issues were found:");
            }
        }

        public static bool IsAvailable(bool withMessageBoxOnFail = false)
        {
            var isAvailable = ErrorMessages.Count == 0;
            if (withMessageBoxOnFail && !isAvailable) { MessageBox.Show(string.Join("\n\n", ErrorMessages), "Draw in Model not available", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
            return isAvailable;
        }
    }
}
