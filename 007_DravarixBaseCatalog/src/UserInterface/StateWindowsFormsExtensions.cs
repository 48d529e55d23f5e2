/*
 * Finds the first present state, stored in a control's Tag, whose caption matches exactly; the Try
 * form also reports whether one was found.
 */
using Dravarix.Base.Catalog.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Dravarix.Base.Catalog.UserInterface
{
    public static class StateWindowsFormsExtensions
    {
        public static IPresentState GetStateWithCaptionOrNull(
            this IEnumerable<Control> controls,
            string caption)
        {
            // Controls with other or null tags are skipped; matching is ordinal and
            // case-sensitive.
            return controls.Select(c => c.Tag).OfType<IPresentState>().FirstOrDefault(s => s.Caption == caption);
        }

        public static bool TryGetStateWithCaptionOrNull(
            this IEnumerable<Control> controls,
            string caption,
            out IPresentState state)
        {
            state = controls.GetStateWithCaptionOrNull(caption);
            return state != null;
        }
    }
}
