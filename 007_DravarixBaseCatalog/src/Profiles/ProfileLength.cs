using System;
using System.Linq;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Utils;
using Dravarix.Base.Addin.Infrastructure;

namespace Dravarix.Base.Catalog.Profiles
{
    /// <summary>
    /// A property describing the length of a profile.
    /// </summary>
    public class ProfileLengthProperty : Property
    {
        private ProfileLengthProperty(string caption) : base(caption) { }

        /// <summary>
        /// Creates a state of this property for the given length.
        /// </summary>
        public IState GetState(double value)
        {
            return new RangeState("Value `" + value.FormatAsDistance() + "` for " + this.Caption,
                this, Math.Round(value, 8));
        }

        /// <summary>
        /// Describes the length of the housing profile of the element the brick is attached to.
        /// </summary>
        public static ProfileLengthProperty AttachedProfileLength { get; } =
            new ProfileLengthProperty("Attached Profile Length");
        /// <summary>
        /// Describes the length of the housing profile of the element owning the brick.
        /// </summary>
        public static ProfileLengthProperty OwningProfileLength { get; } =
            new ProfileLengthProperty("Owning Profile Length");
    }

    /// <summary>
    /// A type of requirement for comparing the profile length of a housing profile.
    /// </summary>
    public class ProfileLengthRequirement : IRequirement
    {
        /// <inheritdoc />
        public IRequirement Require => this;
        /// <inheritdoc />
        public IProperty Property { get; }
        
        private IProfileData ProfileData { get; }

        public string Caption { get; }

        public double? MaximumAllowedLength { get; set; }

        /// <summary>
        /// Initializes a new instance using a predefined type of length (caption used to identify the property)
        /// and the profile data the length depends on.
        /// </summary>
        public ProfileLengthRequirement(ProfileLengthProperty property, IProfileData data)
        {
            this.Property = property;
            this.ProfileData = data;
            this.Caption = "Requires " + property.Caption + " to be within allowed length of " +
                           this.ProfileData.Caption;
            this.MaximumAllowedLength = ProfileData.AvailableLengths.Max();
        }

        /// <inheritdoc />
        public bool IsFulfilledBy(StateSet states)
        {
            var value = states.GetRangeStateOrNull(this.Property)?.Value ?? 0;
            return value <= MaximumAllowedLength;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return this.Caption;
        }

    }
}
