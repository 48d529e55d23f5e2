/*
 * Checks how an option node's IsAllowed follows its own IsEnabled and two parents, one given at
 * creation and one added later, under both parent rules.
 */
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Catalog.Settings;
using Xunit;

namespace Dravarix.Tests.BaseCatalog
{
    [Collection("007 Catalog")]
    public class SettingsTests
    {
        /// <summary>
        /// Each row gives needsAllParents, first, second, the option's own flag, and the expected
        /// IsAllowed. Without needsAllParents one enabled parent suffices; with it both are needed.
        /// A disabled option is not allowed in any row.
        /// </summary>
        [Theory]
        [InlineData(false, true, false, true, true)]
        [InlineData(false, false, false, true, false)]
        [InlineData(true, true, false, true, false)]
        [InlineData(true, true, true, true, true)]
        [InlineData(false, true, true, false, false)]
        public void AnOptionIsAllowedWhenItIsEnabledAndItsParentsAllowIt(bool needsAllParents, bool firstEnabled, bool secondEnabled, bool enabled, bool allowed)
        {
            var container = new DravarixSettingContainer("Options007");
            var first = OptionNodeFactory.GetCaptionNode("First", container, "First");
            var second = OptionNodeFactory.GetCaptionNode("Second", container, "Second");
            var option = first.AddChild("Option", "Option", needsAllParents);
            option.AddParent(second);

            first.IsEnabled.Value = firstEnabled;
            second.IsEnabled.Value = secondEnabled;
            option.IsEnabled.Value = enabled;

            Assert.Equal(allowed, option.IsAllowed);
            Assert.Contains(option, second.Children);
        }
    }
}
