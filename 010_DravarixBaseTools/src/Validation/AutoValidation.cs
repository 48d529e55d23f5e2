/*
 * Runs background validation for three workflows (report, revision and drawing) and decides
 * whether that workflow may go on. Each public entry point reads its own group of settings and
 * passes them to PassedAutoValidation. That method does nothing unless the group's force flag is
 * on; otherwise it counts warnings and failures and builds a summary sentence. Privileged users
 * are detected once, when the class is first used, and have both stop flags forced to false, so
 * validation can still report to them but never blocks them. Report and revision show any
 * non-empty summary in a message box, while drawing returns the summary to its caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Tools.WindowsForms.ProgressControls;

namespace Dravarix.Base.Tools.Validation
{
    public static class AutoValidation
    {
        
        /// <summary>
        /// Evaluated once during type initialization, so later changes to the PrivilegedUsers
        /// setting or the user name have no effect for the rest of the process.
        /// </summary>
        private static readonly bool IsPrivilegedUser = DetectPrivilegedUser();
        
        public static bool PassedReportAutoValidation(IEnumerable<IAddinElement> elements, out ICollection<IResult> results)
        {
            // The setting objects are passed where bool parameters are expected, so they convert
            // implicitly. The message box below appears whenever a summary exists, even when
            // validation passed.
            var passed = PassedAutoValidation(elements, ValidationSettings.ForceReport, ValidationSettings.ShowErrorToReporter,
                ValidationSettings.ShowWarningToReporter,
                ! IsPrivilegedUser && ValidationSettings.ErrorStopsReport, 
                ! IsPrivilegedUser && ValidationSettings.WarningStopsReport, out var message, out results);

            if (!string.IsNullOrWhiteSpace(message))
            {
                MessageBox.Show(message, "Validation results", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return passed;
        }

        public static bool PassedRevisionAutoValidation(IAddinElement element)
        {
            // The results are discarded here; only the pass decision and the message box reach the
            // caller.
            var passed = PassedAutoValidation(new[] { element }, ValidationSettings.ForceRevision, ValidationSettings.ShowErrorToRevisioner,
                ValidationSettings.ShowWarningToRevisioner,
                ! IsPrivilegedUser && ValidationSettings.ErrorStopsRevision, 
                ! IsPrivilegedUser && ValidationSettings.WarningStopsRevision, out var message, out var results);

            if (!string.IsNullOrWhiteSpace(message))
            {
                MessageBox.Show(message, "Validation results", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return passed;
        }
        
        public static bool PassedDrawingAutoValidation(IEnumerable<IAddinElement> elements, out string message)
        {
            // No message box is shown here; the summary comes back through message for the caller
            // to display.
            return PassedAutoValidation(elements, ValidationSettings.ForceDrawing, ValidationSettings.ShowErrorToDrawer,
                ValidationSettings.ShowWarningToDrawer,
                ! IsPrivilegedUser && ValidationSettings.ErrorStopsDrawing, 
                ! IsPrivilegedUser && ValidationSettings.WarningStopsDrawing, out message, out _);
        }

        private static bool DetectPrivilegedUser()
        {
            // PrivilegedUsers is a space-separated list of names, and a user counts only on an
            // exact, case-sensitive match with one entry.
            return ValidationSettings.PrivilegedUsers.Value.Split(' ').ToList().Contains(AddinConfiguration.UserName);
        }
        
        
        private static bool PassedAutoValidation(IEnumerable<IAddinElement> elements, bool force, bool showError, bool showWarning, bool stopOnError, bool stopOnWarning, out string message, out ICollection<IResult> results)
        {
            message = "";
            results = new List<IResult>();
            
            // With force off, no validation runs and the method passes with an empty message and
            // empty results.
            if (!force)
            {
                return true;
            }
            
            // actual validation
            ((List<IResult>)results).AddRange(ToolInteraction.PerformBackgroundValidations(elements, true));

            // A count stays 0 when its kind is neither shown nor stopping, which both hides it
            // from the message and keeps it from failing the check.
            var warnings = showWarning || stopOnWarning ? results.Count(r => r.Outcome == Outcome.Warn) : 0;
            var errors = showError || stopOnError ? results.Count(r => r.Outcome == Outcome.Fail) : 0;

            
            if (warnings > 0 && (showWarning || stopOnWarning))
            {
                message = $"{warnings} warning{(warnings > 1 ? "s" : "")}";
            }

            if (errors > 0 && (showError || stopOnError))
            {
                if (!String.IsNullOrWhiteSpace(message))
                {
                    message += " and ";
                }

                message += $"{errors} error{(errors > 1 ? "s" : "")}";
            }
            
            if (!String.IsNullOrWhiteSpace(message))
            {
                message = "The validation came up with " + message + ".";
            }

            // Example: with 2 warnings, 1 error, stopOnError true and stopOnWarning false, the
            // message is "The validation came up with 2 warnings and 1 error." and passed is
            // false, so the fix prompt is appended on a new line.
            var passed = (warnings == 0 || !stopOnWarning) && (errors == 0 || !stopOnError);
            
            if(!passed)
                message += $"\r\nPlease fix them to proceed.";

            return passed;
        }
    }
}
