/*
 * Pre-checks filtering controls from a package. Among its bricks' property requirements, the first
 * present property in the given group decides which controls get checked. A null package or no
 * match leaves every control unchanged.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.UserInterface
{
    public static class FilteringControlExtensions
    {
        public static void SetCheckedIfStateIsPresent(
            this IEnumerable<FilteringRadioButton> controls,
            IPropertyGroup propertyGroup,
            IPackage package)
        {
            // Only PresentProperty instances count, and a property without a group never matches.
            var packageProperty = package?.Bricks.SelectMany(b => b.Requirements).OfType<IPropertyRequirement>().Select(r => r.Property).OfType<PresentProperty>().FirstOrDefault(p => p.Group?.Equals(propertyGroup) ?? false);
            if (packageProperty == null)
            {
                return;
            }

            foreach (var control in controls.Where(c => c.Property.Equals(packageProperty)))
            {
                // Setting Checked raises CheckedChanged, so the matched controls update their
                // States and queue their collectors.
                control.Checked = true;
            }
        }

        public static void SetCheckedIfStateIsPresent(
            this IEnumerable<FilteringCheckBox> controls,
            IPropertyGroup propertyGroup,
            IPackage package)
        {
            var packageProperty = package?.Bricks.SelectMany(b => b.Requirements).OfType<IPropertyRequirement>().Select(r => r.Property).OfType<PresentProperty>().FirstOrDefault(p => p.Group?.Equals(propertyGroup) ?? false);
            if (packageProperty == null)
            {
                return;
            }

            foreach (var control in controls.Where(c => c.Property.Equals(packageProperty)))
            {
                // A control that is already checked raises no CheckedChanged, and no control is
                // unchecked here.
                control.Checked = true;
            }
        }
    }
}
