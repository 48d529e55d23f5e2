using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dravarix.Core.Listing.UserInterface
{
    /// <summary>
    /// Runs an action on each control whose Tag holds the given enum value or object, as
    /// ReportBaseControl checks the radio of the configured language, length and mass unit.
    /// </summary>
    internal static class TagExtensions
    {
        public static void ExecuteIfTagIsEnum<TControl, TEnum>(this IEnumerable<TControl> controls, TEnum value, Action<TControl> action)
            where TControl : Control where TEnum : Enum
        {
            controls.ExecuteIfTagIsObject(value, action);
        }

        public static void ExecuteIfTagIsObject<TControl, TTag>(this IEnumerable<TControl> controls, TTag value, Action<TControl> action)
            where TControl : Control
        {
            foreach (var control in controls)
                if (control.Tag is TTag tag && Equals(tag, value))
                    action(control);
        }
    }
}
