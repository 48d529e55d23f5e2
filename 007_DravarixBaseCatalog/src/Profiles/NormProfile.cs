/*
 * A norm profile that holds its identity, its norm type, a new configuration and an empty
 * reference-line classification for callers to fill. It always shows the no-picture image and,
 * unlike AddinProfile, does not register itself on construction.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Utils;
using System;
using System.Drawing;

namespace Dravarix.Base.Catalog.Profiles
{
    public class NormProfile : INormProfile, IPictured
    {
        public NormProfile(string dravarixId, string caption, NormProfileType normProfileType)
        {
            DravarixId = dravarixId;
            Caption = caption;
            Config = new ProfileConfiguration();
            PLines = new PLineClassification();
            GetPic = Picturing.GetNoPic;
            NormProfileType = normProfileType;
        }

        public string DravarixId { get; }
        public string Caption { get; }
        public ProfileConfiguration Config { get; }
        public PLineClassification PLines { get; }
        public Func<Bitmap> GetPic { get; }
        public NormProfileType NormProfileType { get; }
    }
}
