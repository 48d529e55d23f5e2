/*
 * Builds the per-length detail records for catalog data. The static GetOrderedDetailsOf overloads
 * take the first part description of an IBaseData or IProfileData and turn it into one or more
 * immutable BaseDataDetails; when there is no description they return a single placeholder. Every
 * instance gets its values in a private constructor, so records can only be made through these
 * factory methods. Profile data yields one record per available length, with console,
 * frozen-length and special-length flags taken from the profile. Plain base data always yields
 * exactly one record of length 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Settings
{
    public class BaseDataDetails : IBaseDataDetails
    {
        /// <summary>
        /// Placeholder used when no part description exists. Every language returned by
        /// EnumExtensions.Items maps to the same fallback text, and both weight factors are 0.
        /// </summary>
        private BaseDataDetails()
        {
            Descriptions = EnumExtensions.Items<DravarixLanguage>(default(DravarixLanguage)).ToDictionary(
                lang => lang, _ => "No description found"
            );
            Length = 0;
            ItemNumber = "XXXXXX";
            WeightFactors = new double[2];
            IsConsole = false;
            IsFixedLength = false;
            IsFreezedLength = false;
            IsSpecialLength = false;
        }
        
        /// <summary>
        /// Description texts come from the part description for each language that
        /// EnumExtensions.Items returns for these arguments. The profile flags stay false here.
        /// </summary>
        private BaseDataDetails(IBaseData baseData, IPartDescription partDescription, double length = 0)
        {
            Descriptions = EnumExtensions.Items<DravarixLanguage>(DravarixLanguage.None, DravarixLanguage.Neutral).ToDictionary(
                lang => lang, lang => partDescription.GetDescriptionText(lang)
            );
            Length = length;
            ItemNumber = partDescription.GetAddinItemNumber();
            WeightFactors = new[] { partDescription.WeightPerItem, partDescription.WeightPerMeter };
            IsConsole = false;
            // A part without a weight per meter counts as fixed length: WeightPerMeter 0 gives
            // true, while 1.5 gives false.
            IsFixedLength = partDescription.WeightPerMeter == 0;
            IsFreezedLength = false;
            IsSpecialLength = false;
        }
        
        private BaseDataDetails(IProfileData profileData, IPartDescription partDescription, double length = 0)
        {
            Descriptions = EnumExtensions.Items<DravarixLanguage>(DravarixLanguage.None, DravarixLanguage.Neutral).ToDictionary(
                lang => lang, lang => partDescription.GetDescriptionText(lang)
            );
            Length = length;
            ItemNumber = partDescription.GetAddinItemNumber();
            WeightFactors = new[] { partDescription.WeightPerItem, partDescription.WeightPerMeter };
            IsConsole = profileData.IsConsole;
            IsFixedLength = partDescription.WeightPerMeter == 0;
            // This is plain double equality, so the length must appear in the profile list
            // exactly: 6000 matches a stored 6000 but not 5999.9999.
            IsFreezedLength = profileData.FreezedLengths.Contains(length);
            IsSpecialLength = profileData.SpecialLengths.Contains(length);
        }

        public IDictionary<DravarixLanguage, string> Descriptions { get; }
        public double Length { get; }
        public string ItemNumber { get; }
        public double[] WeightFactors { get; }
        public bool IsConsole { get; }
        public bool IsFixedLength { get; }
        public bool IsFreezedLength { get; }
        public bool IsSpecialLength { get; }

        public static IEnumerable<IBaseDataDetails> GetOrderedDetailsOf(IBaseData baseData)
        {
            // A null base data, or a null or empty description list, ends in the placeholder. Only
            // the first description is used.
            var optionalPartDescription = baseData?.PartDescriptions?.FirstOrDefault();
            if (optionalPartDescription == null)
            {
                return Enumerable.Repeat(GetEmptyDetail(), 1);
            }

            return Enumerable.Repeat(new BaseDataDetails(baseData, optionalPartDescription), 1);
        }

        public static IEnumerable<IBaseDataDetails> GetOrderedDetailsOf(IProfileData profileData)
        {
            var optionalPartDescription = profileData.PartDescriptions.FirstOrDefault();
            if (optionalPartDescription == null)
            {
                return Enumerable.Repeat(GetEmptyDetail(), 1);
            }

            // The result follows the order of AvailableLengths, so lengths 3000 and 6000 give two
            // records in that order. With no lengths, a single record of length 0 is returned.
            // ToArray means repeated enumeration returns the same instances.
            return profileData.AvailableLengths.Any()
                ? profileData.AvailableLengths.Select(
                    length => new BaseDataDetails(profileData, optionalPartDescription, length)
                ).ToArray()
                : Enumerable.Repeat(
                    new BaseDataDetails(profileData, optionalPartDescription), 1
                );
        }

        public static IBaseDataDetails GetEmptyDetail() => new BaseDataDetails();
    }
}
