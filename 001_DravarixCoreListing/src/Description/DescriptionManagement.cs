/*
 * Registers computed attributes for the RText, SText and TText description slots and for weight.
 * Each attribute is backed by a function that asks the catalog description provider about the
 * given element. Load wires up the three text functions and starts status-bar tracking.
 * LoadWeightCalculation separately initializes the weight settings with a default mode and then
 * registers the weight function.
 */
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Listing.Description;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes;
using Dravarix.Core.Attributes.Udas.Definitions;
using Dravarix.Core.Elements;
using Dravarix.Core.Interop.Common;
using Dravarix.Core.Utils;
using System;

namespace Dravarix.Core.Listing.Description;

public static class DescriptionManagement
{
    public static void Load()
    {
        // Translate "Description-RText" to description retrieval process of the first detail text in RText
        PseudoAttributes.Register(DescriptionUdas.Instance.RText.Code, GetDescriptionFunction(DescriptionSettings.RTextLanguage, DescriptionSettings.RTextItemNumbers));

        // Translate "Description-SText" to description retrieval process of the first detail text in SText
        PseudoAttributes.Register(DescriptionUdas.Instance.SText.Code, GetDescriptionFunction(DescriptionSettings.STextLanguage, DescriptionSettings.STextItemNumbers));

        // Translate "Description-TText" to description retrieval process of the first detail text in TText
        PseudoAttributes.Register(DescriptionUdas.Instance.TText.Code, GetDescriptionFunction(DescriptionSettings.TTextLanguage, DescriptionSettings.TTextItemNumbers));

        // Start processing elements to track status by updating the status bar at the bottom of AVEVA PDMS/E3D.
        StatusBarDescriptions.BeginTrackElements();
    }

    public static void LoadWeightCalculation(WeightMode defaultWeightMode = WeightMode.Installation)
    {
        // The default mode is Mass unless the caller passes another. In the registration below,
        // the cast gives the method group a delegate type that returns double.
        WeightSettings.Init(defaultWeightMode);

        // Translate "Weight" to the weight retrieval process.
        PseudoAttributes.Register(DescriptionUdas.Instance.Weight.Code, (Func<IElement, double>)GetWeightFunction);
    }

    public static Func<IElement, string> GetDescriptionFunction(Base.Addin.Settings.StringDravarixSetting languageSetting, Base.Addin.Settings.IntegerDravarixSetting itemNumberSetting)
    {
        // The lambda captures the setting objects, not their values. Each evaluation therefore
        // converts the current string and integer values to enums, so changes made in the settings
        // panel apply without registering again. The weight mode always comes from the
        // command-line weight setting, whichever slot is being read.
        return element =>
        {
            var description = CatalogConfiguration.DescriptionProvider.GetFirstDetailContentFor(
                element,
                languageSetting.Value.ToEnum<Base.Catalog.Data.Description.Common.DravarixLanguage>(true),
                itemNumberSetting.Value.ToEnum<ItemNumberMode>(),
                WeightSettings.CommandLineWeightMode.Value.ToWeightMode());

            return description.MakeAvevaCompatible();
        };
    }

    public static double GetWeightFunction(IElement element)
    {
        // Only design elements get a weight here. Any other element logs an error and yields 0,
        // which a caller cannot tell apart from a real zero mass.
        if (element is not Base.Catalog.Elements.IAddinDesignElement designElement)
        {
            Base.Utils.App.DravarixLog.Error("Weight can only be calculated for Design elements.");
            return 0;
        }

        // Weight lookups use a fixed configuration: NL language, first-level item numbers, the
        // default variant and the normal descriptions. Only the weight mode follows a setting (the
        // command-line one); the text-slot settings play no part.
        var descriptionConfig = new DescriptionConfig(
#pragma warning disable SA1001 // Commas should be spaced correctly
            Base.Catalog.Data.Description.Common.DravarixLanguage.Dutch,
#pragma warning restore SA1001 // Commas should be spaced correctly
            ItemNumberMode.Original,
            WeightSettings.CommandLineWeightMode.Value.ToWeightMode(),
            Base.Catalog.Data.Description.Item.ItemDataVariantType.Default,
            DescriptionType.Normal);

        var description = CatalogConfiguration.DescriptionProvider.GetDescription(designElement, descriptionConfig);

        // A description with no mass also gives 0.
        return description.Mass ?? 0;
    }
}
