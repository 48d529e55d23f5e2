/*
 * Holds the catalogue spec, caption and type of one host catalogue profile. The profile type is
 * read through the type object given at construction, while configuration, PLine classification
 * and picture start as fresh defaults that callers can change through the exposed objects.
 */
using System;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Arrangement.Catalog.Profile
{
    internal class AvevaProfile : IAvevaProfile
    {
        public string DravarixId { get; }

        public string Caption { get; }

        internal IAvevaProfileType AvevaProfileType { get; }

        public ProfileType ProfileType => AvevaProfileType.ProfileType;

        public ProfileConfiguration Config { get; }

        public PLineClassification PLines { get; }

        public Func<System.Drawing.Image> GetPic { get; }

        public ICatSpec CatSpec { get; }

        internal AvevaProfile(string dravarixId, string catSpecName, ICatSpec catSpec, IAvevaProfileType type)
        {
            DravarixId = dravarixId;
            Caption = catSpecName;

            Config = new ProfileConfiguration();
            PLines = new PLineClassification();
            GetPic = Picturing.GetNoPic;

            CatSpec = catSpec;

            AvevaProfileType = type;
        }
    }
}
