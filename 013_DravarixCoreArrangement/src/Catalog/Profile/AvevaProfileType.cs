/*
 * Base class for the profile kinds that are matched by GTYPE and by a set of P-Line names. Every
 * instance registers itself with AvevaProfileTypes in its constructor, so constructing one makes
 * it a candidate. OfDbNumber can limit a type to certain databases. GetAvevaProfileOrNullFor
 * creates a NormProfile and lets subclasses add dimensions.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Core.Arrangement.Catalog.Profile
{
    abstract class AvevaProfileType : IAvevaProfileType
    {
        protected AvevaProfileType(string profileName, string genericType, params string[] pLineNames)
        {
            Name = profileName;
            GenericType = genericType;
            // The HashSet drops duplicate P-Line names and keeps no order.
            AllPLineNames = new HashSet<string>(pLineNames);
            AcceptedDbNumbers = new List<int>();
            // Because registration happens here, subclasses need no separate registration call.
            AvevaProfileTypes.Register(this);
        }
        
        public string Name { get; }
        public abstract NormProfileType NormProfileType { get; }
        public string GenericType { get; }
        public HashSet<string> AllPLineNames { get; }
        public List<int> AcceptedDbNumbers { get; }

        public INormProfile GetAvevaProfileOrNullFor(string dravarixId, string catSpecName, double width, double depth, 
            double flangeThickness, double webThickness)
        {
            NormProfile normProfile = new NormProfile(dravarixId, catSpecName, NormProfileType);
            AddProfileConfiguration(normProfile, width, depth, flangeThickness, webThickness);
            return normProfile;
        }

        internal IAvevaProfileType OfDbNumber(params int[] numbers)
        {
            AcceptedDbNumbers.AddRange(numbers);
            return this;
        }

        /// <summary>
        /// With no numbers set, any database is accepted. After OfDbNumber(3, 5), databases 3 and 5
        /// pass and database 4 is rejected.
        /// </summary>
        public bool Accepts(int dbNum)
        {
            return !AcceptedDbNumbers.Any() || AcceptedDbNumbers.Contains(dbNum);
        }

        /// <summary>
        /// The base class uses only width and depth. Subclasses override this to use the flange and
        /// web thickness.
        /// </summary>
        protected virtual void AddProfileConfiguration(NormProfile profile, double width, double depth, 
            double flangeThickness, double webThickness)
        {
            profile.Config.SetWidthDepth(width, depth);
        }
    }
}
