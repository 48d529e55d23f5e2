/*
 * Classifies a profile's reference lines by side: all lines per side, one inner and one outer line
 * per side, an optional central line per side and each line's distance from the centre. Lookups
 * use dictionary indexers, so asking for a side or line that was never added throws
 * KeyNotFoundException. The distance lookup is the exception: it logs a warning and returns NaN.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Utils.App;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Profiles
{
    public class PLineClassification
    {
        public PLineClassification()
        {
            Sides = new Dictionary<IPLineIdentifier, ProfileSide>();
            PLines = new Dictionary<ProfileSide, IList<IPLineIdentifier>>();
            CentralPLines = new Dictionary<ProfileSide, IPLineIdentifier>();
            InnerPLines = new Dictionary<ProfileSide, IPLineIdentifier>();
            OuterPLines = new Dictionary<ProfileSide, IPLineIdentifier>();
            DistanceFromCenter = new Dictionary<IPLineIdentifier, double>();
        }

        private IDictionary<IPLineIdentifier, ProfileSide> Sides { get; }
        private IDictionary<ProfileSide, IList<IPLineIdentifier>> PLines { get; }
        private IDictionary<ProfileSide, IPLineIdentifier> CentralPLines { get; }
        private IDictionary<ProfileSide, IPLineIdentifier> InnerPLines { get; }
        private IDictionary<ProfileSide, IPLineIdentifier> OuterPLines { get; }
        private IDictionary<IPLineIdentifier, double> DistanceFromCenter { get; }

        /// <summary>
        /// The central line gets distance 0 but is not added to the side lists, so GetAll and
        /// GetSide do not know it unless AddPLine is also called for it.
        /// </summary>
        public void AddCentralPLine(ProfileSide side, IPLineIdentifier pLine)
        {
            CentralPLines[side] = pLine;
            AddDistanceFromCenter(pLine, 0);
        }

        /// <summary>
        /// The first line added to a side becomes both its inner and its outer line, and later
        /// lines replace them only when forced. Example: adding A, then B with forceToOuter, then C
        /// gives inner A and outer B. Adding the same line twice lists it twice.
        /// </summary>
        public void AddPLine(ProfileSide side, IPLineIdentifier pLine, bool forceToInner = false, bool forceToOuter = false)
        {
            Sides[pLine] = side;
            if (!PLines.TryGetValue(side, out var pLines))
            {
                pLines = new List<IPLineIdentifier>();
                PLines[side] = pLines;
            }
            pLines.Add(pLine);

            if (forceToInner || !InnerPLines.ContainsKey(side))
            { InnerPLines[side] = pLine; }

            if (forceToOuter || !OuterPLines.ContainsKey(side))
            { OuterPLines[side] = pLine; }
        }

        public void AddDistanceFromCenter(IPLineIdentifier pLine, double distance)
        {
            DistanceFromCenter[pLine] = distance;
        }

        public IPLineIdentifier GetCentral(ProfileSide side) => CentralPLines[side];

        public IPLineIdentifier GetInner(ProfileSide side) => InnerPLines[side];

        public IPLineIdentifier GetOuter(ProfileSide side) => OuterPLines[side];

        public IEnumerable<IPLineIdentifier> GetAll(ProfileSide side) => PLines[side];

        /// <summary>
        /// One outer line for each side that has any lines.
        /// </summary>
        public IEnumerable<IPLineIdentifier> GetAllOuter() => OuterPLines.Values;

        public ProfileSide GetSide(IPLineIdentifier pLine) => Sides[pLine];

        public double GetDistanceFromCenterOrNaN(IPLineIdentifier pLine)
        {
            if (DistanceFromCenter.TryGetValue(pLine, out double result)) { return result; }

            DravarixLog.Warning($"Expected Distance from Center for »{pLine}« not set.");
            return double.NaN;
        }
    }
}
