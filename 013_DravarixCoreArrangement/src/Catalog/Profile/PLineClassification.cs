/*
 * Keeps a registry of named profile lines grouped by the four profile sides, along with a central,
 * an inner and an outer name per side and a distance from the center per name. AddPLine files a
 * name under its side; the first name added to a side becomes both its inner and outer line until
 * a later call forces a replacement. The extension methods fill in the default names and
 * distances. AddDefaultPLineDistances takes half the width and half the depth from the profile's
 * Tos/Nal attached state set and stores them as the distances of the four default names.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Core.Arrangement.Steelwork;
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Core.Arrangement.Catalog.Profile
{
    public class PLineClassification
    {
        /// <summary>
        /// The side each name was last added under by AddPLine. Central names are not entered here,
        /// so GetSide throws for a central name unless it was also added through AddPLine.
        /// </summary>
        private IDictionary<string, ProfileSide> Sides { get; }
        /// <summary>
        /// Names per side in the order they were added. Adding the same name twice lists it twice.
        /// </summary>
        private IDictionary<ProfileSide, IList<string>> PLines { get; }
        private IDictionary<ProfileSide, string> CentralPLines { get; }
        /// <summary>
        /// Holds one name per side: the first one added, or the last one added with forceToInner
        /// set.
        /// </summary>
        private IDictionary<ProfileSide, string> InnerPLines { get; }
        /// <summary>
        /// Filled the same way as InnerPLines, using forceToOuter. With no forcing, a side's first
        /// name is both its inner and outer line.
        /// </summary>
        private IDictionary<ProfileSide, string> OuterPLines { get; }
        private IDictionary<string, double> DistanceFromCenter { get; }

        public PLineClassification()
        {
            Sides = new Dictionary<string, ProfileSide>();
            PLines = new Dictionary<ProfileSide, IList<string>>();
            CentralPLines = new Dictionary<ProfileSide, string>();
            InnerPLines = new Dictionary<ProfileSide, string>();
            OuterPLines = new Dictionary<ProfileSide, string>();
            DistanceFromCenter = new Dictionary<string, double>();
        }

        public void AddCentralPLine(ProfileSide side, string pLine)
        {
            CentralPLines[side] = pLine;
            AddDistanceFromCenter(pLine, 0);
        }

        /// <summary>
        /// Re-adding a name under another side moves it in Sides but leaves it in the old side's
        /// list. The inner and outer entries of the old side stay as they were.
        /// </summary>
        public void AddPLine(string pLine, ProfileSide side, bool forceToInner = false, bool forceToOuter = false)
        {
            Sides[pLine] = side;
            IList<string> sidePLines;
            if (!PLines.TryGetValue(side, out sidePLines))
            {
                sidePLines = new List<string>();
                PLines[side] = sidePLines;
            }

            sidePLines.Add(pLine);

            // The ContainsKey test makes the first name of a side the default. For example,
            // AddPLine("A", Tos), then AddPLine("B", Tos, forceToOuter: true) leaves the inner
            // line as A and the outer line as B.
            if (forceToInner || !InnerPLines.ContainsKey(side))
                InnerPLines[side] = pLine;
            if (forceToOuter || !OuterPLines.ContainsKey(side))
                OuterPLines[side] = pLine;
        }

        public void AddDistanceFromCenter(string pLine, double distance)
        {
            DistanceFromCenter[pLine] = distance;
        }

        /// <summary>
        /// This getter and the ones below use the dictionary indexer, so a side or name that was
        /// never added throws KeyNotFoundException.
        /// </summary>
        public string GetCentral(ProfileSide side)
        {
            return CentralPLines[side];
        }

        public string GetInner(ProfileSide side)
        {
            return InnerPLines[side];
        }

        public string GetOuter(ProfileSide side)
        {
            return OuterPLines[side];
        }

        public IEnumerable<string> GetAll(ProfileSide side)
        {
            return PLines[side];
        }

        /// <summary>
        /// Yields one outer name for each side that has had any name added, read straight from the
        /// dictionary.
        /// </summary>
        public IEnumerable<string> GetAllOuter()
        {
            return OuterPLines.Values;
        }

        public ProfileSide GetSide(string pLine)
        {
            return Sides[pLine];
        }

        /// <summary>
        /// A missing distance does not throw: it is logged as a warning and returned as NaN, so
        /// callers must check with double.IsNaN.
        /// </summary>
        public double GetDistanceFromCenterOrNaN(string pLine)
        {
            double dist;
            if (DistanceFromCenter.TryGetValue(pLine, out dist))
                return dist;

            PmlNet.PmlLog.Warning("Expected Distance from Center for »" + pLine + "« not set.");
            return double.NaN;
        }
    }

    public static class PLineClassificationExtensions
    {
        public static void AddPLines(this PLineClassification pLines, string tosName, string bosName, string nalName,
            string narName)
        {
            pLines.AddPLine(tosName, ProfileSide.Tos);
            pLines.AddPLine(bosName, ProfileSide.Bos);
            pLines.AddPLine(nalName, ProfileSide.Nal);
            pLines.AddPLine(narName, ProfileSide.Nar);
        }

        public static void AddDefaultCentralPLines(this PLineClassification pLines)
        {
            pLines.AddCentralPLine(ProfileSide.Tos, "NAGG");
            pLines.AddCentralPLine(ProfileSide.Bos, "NASS");
            pLines.AddCentralPLine(ProfileSide.Nal, "NAMM");
            pLines.AddCentralPLine(ProfileSide.Nar, "NAAA");
        }

        public static void AddDefaultPLines(this PLineClassification pLines)
        {
            pLines.AddPLines("TOS", "BOS", "NAL", "NAR");
        }

        public static void AddDefaultCenterDistances(this PLineClassification pLines, double tos, double bos, double nal, double nar)
        {
            pLines.AddDistanceFromCenter("TOS", tos);
            pLines.AddDistanceFromCenter("BOS", bos);
            pLines.AddDistanceFromCenter("NAL", nal);
            pLines.AddDistanceFromCenter("NAR", nar);
        }

        /// <summary>
        /// For example, width 200 and depth 300 give TOS and BOS 150 and NAL and NAR 100. Any width
        /// or depth must already be in the Tos/Nal attached set, because only that one cell is
        /// read, with 0 passed as the default.
        /// </summary>
        public static void AddDefaultPLineDistances(this IProfile profile)
        {
            var s = profile.Config.GetStatesAsAttached(ProfileSide.Tos, ProfileSide.Nal);
            var width = 0.5 * s.GetStateOf(AttachedProperties.Width, 0d);
            var depth = 0.5 * s.GetStateOf(AttachedProperties.Depth, 0d);
            profile.PLines.AddDefaultCenterDistances(depth, depth, width, width);
        }
    }
}
