/*
 * Base for catalog profiles. The constructor copies region and norm, derives both identifiers from
 * the norm and caption, adds the new profile to the norm's Profiles and records width and depth.
 * Subclasses supply the outline parts, transformations and parameter string, and may extend
 * IsIdentical with their own fields using the shared Tolerance.
 */
using System;
using System.Collections.Generic;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Settings;
using Dravarix.Base.Catalog.Structure.Norms;

namespace Dravarix.Base.Catalog.Structure.Profiles
{
    public abstract class AbstractProfile : IProfile
    {
        protected const double Tolerance = 0.001D;

        protected AbstractProfile(Norm norm, string caption, double width, double depth)
        {
            Region = norm.Region;
            Norm = norm;
            Caption = caption;
            // Joins profile type, region, the norm's string form and the caption with slashes.
            // CatalogId and GetBlueprint both key on this value, so it is built first.
            DravarixId = $"{Norm.ProfileType}/{Region}/{Norm}/{Caption}";
            CatalogId = CatalogConfiguration.GetStringIdentifier(DravarixId);
            Norm.Profiles.Add(this);
            Width = width;
            Depth = depth;
            // Rounds the larger side, e.g. width 100.4 and depth 60 give 100.
            MaximumRadius = (int)Math.Round(Math.Max(width, depth));
        }

        public Region Region { get; }
        public Norm Norm { get; }
        public string Caption { get; }
        public string DravarixId { get; }
        public string CatalogId { get; }
        public IOptionNode OptionNode { get; set; }
        public double Width { get; }
        public double Depth { get; }
        public int MaximumRadius { get; }
        public abstract IReadOnlyCollection<PointTransformation> Transformations { get; }
        public abstract ICollection<IProfilePart> ProfileParts { get; }
        public abstract string GetParamString();

        /// <summary>
        /// Runtime types must match exactly, so a subclass never equals a different profile type
        /// even when the sizes match.
        /// </summary>
        public virtual bool IsIdentical(IProfile other)
        {
            return other != null && GetType() == other.GetType() &&
                   Math.Abs(Width - other.Width) < Tolerance && Math.Abs(Depth - other.Depth) < Tolerance;
        }

        public IBlueprint GetBlueprint()
        {
            return CatalogConfiguration.GetBlueprint(DravarixId);
        }

        public override string ToString()
        {
            return Caption;
        }
    }
}
