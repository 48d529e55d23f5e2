/*
 * An add-in profile with its own configuration, reference-line classification and picture. It
 * registers itself in AddinProfileRegistry on construction and owns a start brick and an end brick
 * built around it.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.Registration;
using System;
using System.Drawing;

namespace Dravarix.Base.Catalog.Profiles
{
    public sealed class AddinProfile : ProfileProperty, IProfile, IPictured
    {
        /// <summary>
        /// Registration happens before StartBrick and EndBrick are assigned; when no picture
        /// function is given, one is generated from the dravarixId.
        /// </summary>
        public AddinProfile(string dravarixId, string caption, Func<Bitmap> getPic = null) : base(caption)
        {
            DravarixId = dravarixId;
            Caption = caption;
            Config = new ProfileConfiguration();
            PLines = new PLineClassification();
            GetPic = getPic ?? Picturing.GenerateGetPic(dravarixId);
            AddinProfileRegistry.Instance.Register(this);

            StartBrick = new ProfileStartBrick(this);
            EndBrick = new ProfileEndBrick(this);
        }

        public string DravarixId { get; }
        public string Caption { get; }
        public ProfileConfiguration Config { get; }
        public PLineClassification PLines { get; }
        public Func<Bitmap> GetPic { get; }

        public StartBrick StartBrick { get; }
        public EndBrick EndBrick { get; }
    }
}
