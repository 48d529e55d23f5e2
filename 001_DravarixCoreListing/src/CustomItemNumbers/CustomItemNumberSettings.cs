using System.Collections.Generic;

namespace Dravarix.Core.Listing.CustomItemNumbers
{
    /// <summary>
    /// The customer's own item numbers, by the item number they stand for (the "customer item number" columns
    /// and the item numbers of the descriptions show them when the report config asks for them).
    /// </summary>
    public static class CustomItemNumberSettings
    {
        public static IDictionary<string, string> CustomItemNumbers { get; } = new Dictionary<string, string>();

        public static string GetCustomItemNumberOrNull(string itemNumber) =>
            itemNumber != null && CustomItemNumbers.TryGetValue(itemNumber, out var customItemNumber) ? customItemNumber : null;
    }
}
