/*
 * Extension methods that give a profile its default setup and relate profile sides to each other.
 * AddDefaultAddinConfiguration calls the other helpers in order: it sets width, depth and optional
 * steel thickness on the config, adds one central P-line and one plain P-line per side, then sets
 * each plain P-line's distance from the center to half the matching dimension. Opposite pairs each
 * side with the side across from it.
 */
using System;
using Dravarix.Base.Catalog.Elements.Helper;

namespace Dravarix.Base.Catalog.Profiles {

    public static class ProfileConfigurationExtensions {
        /// <summary>
        /// Distances are added last, after the TOS, BOS, NAL and NAR P-lines they refer to exist.
        /// Example: width 100, depth 60 gives TOS and BOS at 30 and NAL and NAR at 50 from the
        /// center.
        /// </summary>
        public static void AddDefaultAddinConfiguration(this IProfile profile, double width, double depth,
            double? steelThickness = null) {
            profile.Config.SetWidthDepth(width, depth, steelThickness);
            profile.PLines.AddDefaultCentralPLines();
            profile.PLines.AddDefaultPLines();
            profile.PLines.AddDefaultCenterDistances(0.5 * depth, 0.5 * depth, 0.5 * width, 0.5 * width);
        }

        public static void AddDefaultPLines(this PLineClassification pLines) {
            pLines.AddPLines(PLineIdentifiers.TOS,
                PLineIdentifiers.BOS,
                PLineIdentifiers.NAL,
                PLineIdentifiers.NAR);
        }

        /// <summary>
        /// Each of the four sides gets its own central P-line identifier, so every side has exactly
        /// one after this call.
        /// </summary>
        public static void AddDefaultCentralPLines(this PLineClassification pLines) {
            pLines.AddCentralPLine(ProfileSide.Tos, PLineIdentifiers.NAGG);
            pLines.AddCentralPLine(ProfileSide.Bos, PLineIdentifiers.NASS);
            pLines.AddCentralPLine(ProfileSide.Nal, PLineIdentifiers.NAMM);
            pLines.AddCentralPLine(ProfileSide.Nar, PLineIdentifiers.NAAA);
        }

        /// <summary>
        /// Each side gets exactly one P-line, always with both boolean flags false; callers that
        /// need other flags must call AddPLine themselves.
        /// </summary>
        public static void AddPLines(this PLineClassification pLines,
            IPLineIdentifier tosName,
            IPLineIdentifier bosName,
            IPLineIdentifier nalName,
            IPLineIdentifier narName) {
            pLines.AddPLine(ProfileSide.Tos, tosName, false, false);
            pLines.AddPLine(ProfileSide.Bos, bosName, false, false);
            pLines.AddPLine(ProfileSide.Nal, nalName, false, false);
            pLines.AddPLine(ProfileSide.Nar, narName, false, false);
        }

        /// <summary>
        /// Distances are keyed by the fixed default identifiers, not by the names passed to
        /// AddPLines, so they only apply to P-lines added under those identifiers.
        /// </summary>
        public static void AddDefaultCenterDistances(this PLineClassification pLines,
            double tos,
            double bos,
            double nal,
            double nar) {
            pLines.AddDistanceFromCenter(PLineIdentifiers.TOS, tos);
            pLines.AddDistanceFromCenter(PLineIdentifiers.BOS, bos);
            pLines.AddDistanceFromCenter(PLineIdentifiers.NAL, nal);
            pLines.AddDistanceFromCenter(PLineIdentifiers.NAR, nar);
        }

        /// <summary>
        /// Tos and Bos swap, and Nar and Nal swap, so applying it twice returns the original side.
        /// Any other value, such as an undefined cast integer, throws ArgumentOutOfRangeException.
        /// </summary>
        public static ProfileSide Opposite(this ProfileSide side) {
            switch (side) {
                case ProfileSide.Tos:
                    return ProfileSide.Bos;
                case ProfileSide.Bos:
                    return ProfileSide.Tos;
                case ProfileSide.Nar:
                    return ProfileSide.Nal;
                case ProfileSide.Nal:
                    return ProfileSide.Nar;
                default:
                    throw new ArgumentOutOfRangeException(nameof(side), side, null);
            }
        }
    }
}
