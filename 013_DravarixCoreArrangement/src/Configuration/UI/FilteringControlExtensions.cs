/*
 * Checks the filtering controls that match a package's chosen property within one group. Both
 * overloads take the first present property in the group from the property requirements of the
 * package's bricks. They then check each control bound to that property.
 */
namespace Dravarix.Core.Arrangement.Configuration.UI
{
    using System.Collections.Generic;
    using System.Linq;
    using Dravarix.Base.Catalog.Combination;
    using Dravarix.Base.Catalog.Configuration;

    public static class FilteringControlExtensions
    {
        public static void SetCheckedIfStateIsPresent(this IEnumerable<FilteringRadioButton> controls, IPropertyGroup propertyGroup, IPackage package)
        {
            // A null package, or no requirement in the group, yields null and leaves every control
            // as it was. Controls are only ever checked here, never unchecked.
            var packageProperty = package?.Bricks
                .SelectMany(b => b.Requirements)
                .OfType<IPropertyRequirement>()
                .Select(r => r.Property)
                .OfType<PresentProperty>()
                .FirstOrDefault(p => p.Group?.Equals(propertyGroup) ?? false);

            if (packageProperty == null)
            { return; }

            foreach (var c in controls.Where(c => c.Property.Equals(packageProperty)))
            {
                c.Checked = true;
            }
        }

        public static void SetCheckedIfStateIsPresent(this IEnumerable<FilteringCheckBox> controls, IPropertyGroup propertyGroup, IPackage package)
        {
            var packageProperty = package?.Bricks
                .SelectMany(b => b.Requirements)
                .OfType<IPropertyRequirement>()
                .Select(r => r.Property)
                .OfType<PresentProperty>()
                .FirstOrDefault(p => p.Group?.Equals(propertyGroup) ?? false);

            if (packageProperty == null)
            { return; }

            // Same matching as the radio-button overload, applied to check boxes.
            foreach (var c in controls.Where(c => c.Property.Equals(packageProperty)))
            {
                c.Checked = true;
            }
        }
    }
}
