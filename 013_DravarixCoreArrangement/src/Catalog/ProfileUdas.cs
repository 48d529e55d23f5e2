using Dravarix.Core.Attributes.Udas;
using Dravarix.Core.Attributes.Udas.Definitions;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Catalogue;

namespace Dravarix.Core.Arrangement.Catalog
{
    /// <summary>
    /// Extends <see cref="IDetailText"/> with getters for useful UDAs.
    /// </summary>
    /// <example>
    /// The following example shows how these extensions can be used:
    /// <code>
    /// IDetailText mainDetailText = // detail text member catalogue instance
    /// Log.Info(mainDetailText.MaxLengthUda().ValueOrDefault);
    /// foreach (IDetailText part in mainDetailText.TypesUda()) {}
    /// </code>
    /// </example>
    public static class ProfileUdas
    {
        /// <summary>
        /// The factories are created once per type load and shared by all detail texts.
        /// </summary>
        private static IUdaFactory MaxLengthUdaFactory { get; } = UdaFactory.Create(CoreUdas.Instance.Profile.MaxLength);

        private static IUdaFactory TypesUdaFactory { get; } = UdaFactory.Create(CoreUdas.Instance.Profile.Types);

        /// <summary>
        /// Gets the actual profile max length UDA from the main detail text (<see cref="IDetailText"/>).
        /// </summary>
        /// <param name="detailText">The element.</param>
        /// <returns>The UDA double getter.</returns>
        public static IDoubleUda MaxLengthUda(this IDetailText detailText)
        {
            return MaxLengthUdaFactory.GetDoubleUda(detailText);
        }

        /// <summary>
        /// Gets the actual profile types UDA from the main detail text (<see cref="IDetailText"/>).
        /// </summary>
        /// <param name="mainDetailText">The element.</param>
        /// <returns>The UDA detail text getter.</returns>
        public static IElementsUda<IDetailText> TypesUda(this IDetailText mainDetailText)
        {
            // The false argument is passed to the factory as given and selects its behaviour when
            // the elements are read.
            return TypesUdaFactory.GetElementsUda<IDetailText>(mainDetailText, false);
        }
    }
}
