/*
 * Keeps a static, ordered registry of girder cut settings together with a fallback setting. The
 * static constructor registers five settings, and Initialize can replace them. Settings are looked
 * up by mode, cycled through in order, and matched against lengths by their grid width. They are
 * stored as '@'-joined numbers in the form version, mode, grid width, minimum extension, and
 * TryParse and GetSettingOrNull turn such data back into a registered setting instance, never into
 * a new one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Girder
{
    public static class CutProvider
    {
        /// <summary>
        /// Written as the first element of the serialized data; GetSettingOrNull only accepts the
        /// value 1.
        /// </summary>
        private const int Version = 1;

        public static CutSetting FallbackSetting { get; private set; }

        private static IList<CutSetting> CutSettings { get; set; }

        static CutProvider()
        {
            // The first setting, CatalogLength with 50 and 20, becomes the fallback.
            Initialize(0,
                new CutSetting(CutMode.CatalogLength, 50, 20),
                new CutSetting(CutMode.EconomicLength, 50, 20),
                new CutSetting(CutMode.FixedLength),
                new CutSetting(CutMode.FixedPosition),
                new CutSetting(CutMode.MinimalLength)
                );
        }

        /// <summary>
        /// Replaces the whole registry. fallbackPosition must index into cutSettings, otherwise the
        /// indexer throws.
        /// </summary>
        public static void Initialize(int fallbackPosition, params CutSetting[] cutSettings)
        {
            CutSettings = cutSettings;
            FallbackSetting = CutSettings[fallbackPosition];
        }

        public static CutSetting GetFixedSetting()
        {
            return GetSetting(CutMode.FixedPosition, CutMode.FixedLength);
        }

        /// <summary>
        /// Tries the modes in the order given and returns the first registered match, or the
        /// fallback if none is found.
        /// </summary>
        public static CutSetting GetSetting(params CutMode[] cutModes)
        {
            foreach (var cutMode in cutModes)
            {
                var cutSetting = CutSettings.FirstOrDefault(s => s.CutMode == cutMode);
                if (cutSetting != null)
                {
                    return cutSetting;
                }
            }

            return FallbackSetting;
        }

        /// <summary>
        /// Cycles through the settings in order and wraps to the start. An unknown setting is
        /// logged, and its index of -1 becomes 0, so the first setting is returned.
        /// </summary>
        public static CutSetting GetNextCutSetting(CutSetting oldCutSetting)
        {
            var index = CutSettings.IndexOf(oldCutSetting);
            if (index == -1)
            {
                DravarixLog.Error(
                    $"Missing cut setting {string.Join(", ", oldCutSetting.ToDoubleArray().Select(d => d.ToString(CultureInfo.InvariantCulture)).ToArray())}");
            }

            index++;
            if (index >= CutSettings.Count)
            {
                index = 0;
            }

            return CutSettings[index];
        }

        public static CutSetting GetSettingOrNull(double[] data)
        {
            // Data needs at least a version and a mode; a grid width or extension that is missing
            // defaults to 0.
            if (data == null || data.Length < 2)
            {
                return null;
            }

            // Version check
            if ((int)data[0] != 1)
            {
                DravarixLog.Warning(
                    $"Invalid cutmode version: {data[0]}");
                return null;
            }

            int cutModeNumber = (int)data[1];

            double gridWidth = data.Length > 2 ? data[2] : 0;
            double minExtend = data.Length > 3 ? data[3] : 0;

            Func<CutSetting, bool> matchesAll = s => s.Matches(cutModeNumber, gridWidth, minExtend);
            
            // An exact match on mode, grid width and extension is preferred; otherwise the first
            // setting with the same mode is used, with a warning.
            var result = CutSettings.FirstOrDefault(matchesAll);
            if (result == null)
            {
                // fallback to match on cutMode
                Func<CutSetting, bool> matchesCutMode = s => (int)s.CutMode == cutModeNumber;

                result = CutSettings.FirstOrDefault(matchesCutMode);

                if (result == null)
                {
                    DravarixLog.Warning(
                        "No cut mode for data found: "
                        + string.Join(", ", data.Select(d => d.ToString(CultureInfo.InvariantCulture)).ToArray()));
                    return null;
                }

                DravarixLog.Warning("No exact matching cutmode for data found: "
                                     + string.Join(
                                         ", ",
                                         data.Select(d => d.ToString(CultureInfo.InvariantCulture)).ToArray()));
            }

            return result;
        }

        /// <summary>
        /// Gets the most likely cut settings for given length
        /// </summary>
        public static CutSetting GetLikelyCutSetting(double length, double cutlength)
        {
            // Picks the first setting whose grid width divides the cut length, or else the length,
            // to within 1. Settings with a zero grid width never match, because % 0 gives NaN, so
            // the chain falls through to fixed position, fixed length, minimal length and then the
            // fallback.
            var result = CutSettings.FirstOrDefault(
                s => (s.GridWidth > 0 && AbsolutRoundedModulo(cutlength, s.GridWidth) < 1)
                     || (AbsolutRoundedModulo(length, s.GridWidth) < 1))
                     ?? CutSettings.FirstOrDefault(s => s.CutMode == CutMode.FixedPosition)
                     ?? CutSettings.FirstOrDefault(s => s.CutMode == CutMode.FixedLength)
                     ?? CutSettings.FirstOrDefault(s => s.CutMode == CutMode.MinimalLength)
                     ?? FallbackSetting;
            
            return result;
        }

        /// <summary>
        /// Distance to the nearest multiple of divisor. For example, 1030 with 50 gives min(30, 20)
        /// = 20, and 1049.5 gives min(49.5, 0.5) = 0.5.
        /// </summary>
        public static double AbsolutRoundedModulo(double dividend, double divisor)
        {
            double div = dividend % divisor;
            return System.Math.Min(div, divisor - div);
        }

        public static double[] ToDoubleArray(this CutSetting setting)
        {
            return new[] { Version, (int)setting.CutMode, setting.GridWidth, setting.MinExtend };
        }

        public static string ToSaveString(this CutSetting setting)
        {
            return string.Join("@", ToDoubleArray(setting).Select(d => d.ToString(CultureInfo.InvariantCulture)).ToArray());
        }

        public static bool TryParse(string saveString, out CutSetting settingOrNull)
        {
            // Any segment that does not parse makes the method return false with a null setting; a
            // valid parse still has to match a registered setting.
            string[] array = saveString.Split('@');
            double[] data = new double[array.Length];
            settingOrNull = null;

            for (int i = 0; i < array.Length; i++)
            {
                if (double.TryParse(array[i], NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                {
                    data[i] = number;
                }
                else
                {
                    return false;
                }
            }

            settingOrNull = GetSettingOrNull(data);
            return settingOrNull != null;
        }
    }
}
