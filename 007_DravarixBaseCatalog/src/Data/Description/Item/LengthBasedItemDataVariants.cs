/*
 * Groups the variants of one length-based item: the container is itself the item's data with an
 * empty variant name, and it keeps each variant added through Add in a registry keyed by the
 * variant string, readable through ForVariant.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Dravarix.Base.Utils.App;
using Dravarix.Base.Utils.Registration;
using Dravarix.Base.Utils.Registration.Api;
using Dravarix.Base.Utils.Registration.Wrapper;

namespace Dravarix.Base.Catalog.Data.Description.Item
{
    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1310:Field names must not contain underscore", Justification = "Not relevant.")]
    internal class LengthBasedItemDataVariants : LengthBasedItemData, ILengthBasedItemDataVariants
    {
        /// <summary>
        /// Keyed by each entry's Variant, so registering needs no separate key.
        /// </summary>
        private readonly IRegistry<string, ILengthBasedItemData> _forVariantRegistry = new StringPropertyRegistry<ILengthBasedItemData>(item => item.Variant);

        /// <summary>
        /// Private, so instances come only from Create.
        /// </summary>
        private LengthBasedItemDataVariants(string itemDravarixId, string familyDravarixId, string linkageDravarixId, string extentDravarixId, IReadOnlyDictionary<double, IEnumerable<string>> partSourceDravarixIdsPerLength)
            : base(itemDravarixId, string.Empty, familyDravarixId, linkageDravarixId, extentDravarixId, partSourceDravarixIdsPerLength)
        {
        }

        public IReadonlyRegistry<string, ILengthBasedItemData> ForVariant => _forVariantRegistry;

        internal static LengthBasedItemDataVariants Create(string elementDravarixId, string familyDravarixId, string linkageDravarixId, string extentDravarixId, IReadOnlyDictionary<double, IEnumerable<string>> partSourceDravarixIdsPerLengths)
        {
            return new LengthBasedItemDataVariants(elementDravarixId, familyDravarixId, linkageDravarixId, extentDravarixId, partSourceDravarixIdsPerLengths);
        }

        public void Add(string elementDravarixId, string variant, string familyDravarixId, string linkageDravarixId, string extentDravarixId, IReadOnlyDictionary<double, IEnumerable<string>> partSourceDravarixIdsPerLengths)
        {
            // Each variant is a plain LengthBasedItemData built from the arguments given here, not
            // copied from the container's own values.
            var itemMetadataElements = LengthBasedItemData.Create(elementDravarixId, variant, familyDravarixId, linkageDravarixId, extentDravarixId, partSourceDravarixIdsPerLengths);
            _forVariantRegistry.Register(itemMetadataElements);
        }
    }
}
