/*
 * Holds the persisted settings for the three description text slots, plus which slot is the
 * default. Each slot stores a language as an enum name string and an item-number mode as an
 * integer. GetSdTextSetting turns a slot's stored values into an SdTextSetting, and
 * SetSdTextSetting writes one back, so the settings panel and the description lookups share the
 * same stored values. The two default properties resolve the default slot and replace Undefined
 * with a fallback.
 */
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Listing.Description;
using Dravarix.Base.Utils;
using System;

namespace Dravarix.Core.Listing.Description;

public static class DescriptionSettings
{
    /// <summary>
    /// Reads the default slot, then that slot's language, and falls back to EN when the language is
    /// Undefined. For example, DefaultTextType S with STextLanguage "NL" gives NL. The slot is
    /// resolved twice, so each call reads the settings twice.
    /// </summary>
    public static DravarixLanguage DefaultLanguageOrEn => GetSdTextSetting((TextType)DefaultTextType.Value).Language == DravarixLanguage.None ? DravarixLanguage.English : GetSdTextSetting((TextType)DefaultTextType.Value).Language;

    /// <summary>
    /// Undefined falls back to ItemLevel1. For example, with the default slot set to S and
    /// STextItemNumbers at its default Undefined, the result is ItemLevel1.
    /// </summary>
    public static ItemNumberMode DefaultItemNumberModeOrAddin => GetSdTextSetting((TextType)DefaultTextType.Value).ItemNumberMode == ItemNumberMode.None ? ItemNumberMode.Original : GetSdTextSetting((TextType)DefaultTextType.Value).ItemNumberMode;

    /// <summary>
    /// Per-slot defaults are: R is EN with ItemLevel1, S is NL with Undefined item numbers, and T
    /// is DE with ItemLevel1.
    /// </summary>
    public static StringDravarixSetting RTextLanguage { get; } = new(
        "RTextLanguage",
        WeightSettings.Descriptions,
        DravarixLanguage.English.ToString());

    public static StringDravarixSetting STextLanguage { get; } = new(
        "STextLanguage",
        WeightSettings.Descriptions,
        DravarixLanguage.Dutch.ToString());

    public static StringDravarixSetting TTextLanguage { get; } = new(
        "TTextLanguage",
        WeightSettings.Descriptions,
        DravarixLanguage.German.ToString());

    public static IntegerDravarixSetting RTextItemNumbers { get; } = new(
        "RTextItemNumbers",
        WeightSettings.Descriptions,
        (int)ItemNumberMode.Original);

    public static IntegerDravarixSetting STextItemNumbers { get; } = new(
        "STextItemNumbers",
        WeightSettings.Descriptions,
        (int)ItemNumberMode.None);

    public static IntegerDravarixSetting TTextItemNumbers { get; } = new(
        "TTextItemNumbers",
        WeightSettings.Descriptions,
        (int)ItemNumberMode.Original);

    /// <summary>
    /// Stored as an int and cast back to TextType by readers. A stored value other than R, S or T
    /// makes GetSdTextSetting throw.
    /// </summary>
    public static IntegerDravarixSetting DefaultTextType { get; } = new(
        "DefaultText",
        WeightSettings.Descriptions,
        (int)TextType.R);

    /// <summary>
    /// Builds a new SdTextSetting from the slot's current stored values on every call, so callers
    /// always see the latest values.
    /// </summary>
    public static SdTextSetting GetSdTextSetting(TextType textType)
    {
        switch (textType)
        {
            case TextType.R:
                return new SdTextSetting(textType: textType,
                    RTextLanguage.EnumValue<DravarixLanguage>(),
                    RTextItemNumbers.EnumValue<ItemNumberMode>());

            case TextType.S:
                return new SdTextSetting(textType: textType,
                    STextLanguage.EnumValue<DravarixLanguage>(),
                    STextItemNumbers.Value.ToEnum<ItemNumberMode>());

            case TextType.T:
                return new SdTextSetting(textType,
                    TTextLanguage.EnumValue<DravarixLanguage>(),
                    TTextItemNumbers.Value.ToEnum<ItemNumberMode>());

            default:
                throw new ArgumentOutOfRangeException(nameof(textType), textType, null);
        }
    }

    /// <summary>
    /// Inverse of GetSdTextSetting. The language is saved as its enum name and the item-number mode
    /// as its integer, and the getter converts both back to enums.
    /// </summary>
    internal static void SetSdTextSetting(SdTextSetting textSetting)
    {
        switch (textSetting.TextType)
        {
            case TextType.R:
                RTextLanguage.Value = textSetting.Language.ToString();
                RTextItemNumbers.Value = (int)textSetting.ItemNumberMode;
                break;

            case TextType.S:
                STextLanguage.Value = textSetting.Language.ToString();
                STextItemNumbers.Value = (int)textSetting.ItemNumberMode;
                break;

            case TextType.T:
                TTextLanguage.Value = textSetting.Language.ToString();
                TTextItemNumbers.Value = (int)textSetting.ItemNumberMode;
                break;

            default:
                // A TextType other than R, S or T lands here and throws before any setting is
                // written.
                throw new ArgumentOutOfRangeException();
        }
    }
}
