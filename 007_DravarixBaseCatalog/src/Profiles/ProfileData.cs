/*
 * Catalog entry for one AddinProfile that holds the lengths it can be supplied in, kept sorted in
 * ascending order. The two public constructors pick between a default entry and a console entry,
 * and both funnel into a private constructor that fills the properties and then registers the
 * instance with the AddinProfileDataRegistry singleton. The fluent With methods can add special or
 * frozen lengths afterwards; each adds them to its own list and also to the available lengths,
 * then re-sorts.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.Registration;

namespace Dravarix.Base.Catalog.Profiles {

    [System.Diagnostics.DebuggerDisplay("{" + nameof(Caption) + "}")]
    public class ProfileData : BaseData, IProfileData {

        /// <summary>
        /// Default entry: isDefault is true and console, length-includes-plate and used-as-attached
        /// are all false.
        /// </summary>
        public ProfileData(string dravarixId,
            AddinProfile profile,
            params double[] availableLengths) : this(dravarixId, profile, true, false, false, false, availableLengths) {
        }

        /// <summary>
        /// Console entry: isDefault is false and isConsole is true, with the two remaining flags
        /// taken from the caller.
        /// </summary>
        public ProfileData(string dravarixId,
            AddinProfile profile,
            bool lengthIncludesPlate,
            bool usedAsAttached,
            params double[] availableLengths) : this(dravarixId, profile, false, true, lengthIncludesPlate, usedAsAttached,
            availableLengths) {
        }

        /// <summary>
        /// Lengths are copied and sorted, so argument order does not matter: passing 3000, 1000,
        /// 2000 yields 1000, 2000, 3000. Registration is the last step, after every property has
        /// been assigned.
        /// </summary>
        private ProfileData(string dravarixId,
            AddinProfile profile,
            bool isDefault,
            bool isConsole,
            bool lengthIncludesPlate,
            bool isUsedAsAttached,
            params double[] availableLengths) : base(dravarixId, profile.GetPic) {
            Profile = profile;
            IsDefault = isDefault;
            IsConsole = isConsole;
            LengthIncludesPlate = lengthIncludesPlate;
            IsUsedAsAttached = isUsedAsAttached;
            _availableLengths.AddRange(availableLengths);
            _availableLengths.Sort();
            LengthRequirement = new LazyProfileLengthRequirement(this);
            AddinProfileDataRegistry.Instance.Register(this);
        }

        public AddinProfile Profile { get; }

        public bool IsDefault { get; }

        public bool IsConsole { get; }

        public bool LengthIncludesPlate { get; }

        public bool IsUsedAsAttached { get; }

        public IRequirement LengthRequirement { get; }

        private readonly ReadOnlyBackingList<double> _availableLengths = new ReadOnlyBackingList<double>();
        public IDravarixReadOnlyCollection<double> AvailableLengths => _availableLengths;

        private readonly ReadOnlyBackingList<double> _specialLengths = new ReadOnlyBackingList<double>();
        public IDravarixReadOnlyCollection<double> SpecialLengths => _specialLengths;

        private readonly ReadOnlyBackingList<double> _freezedLengths = new ReadOnlyBackingList<double>();
        public IDravarixReadOnlyCollection<double> FreezedLengths => _freezedLengths;

        /// <summary>
        /// Returns the same instance for chaining. It changes the object that the constructor has
        /// already handed to the registry, and re-sorts so special lengths fall into place among
        /// the available ones.
        /// </summary>
        public ProfileData WithSpecialLengths(params double[] specialLengths) {
            _specialLengths.AddRange(specialLengths);
            _availableLengths.AddRange(specialLengths);
            _availableLengths.Sort();
            return this;
        }

        /// <summary>
        /// Frozen lengths join the available lengths but not the special lengths; the list is
        /// re-sorted the same way as in WithSpecialLengths.
        /// </summary>
        public ProfileData WithFreezedLengths(params double[] freezedLengths) {
            _availableLengths.AddRange(freezedLengths);
            _freezedLengths.AddRange(freezedLengths);
            _availableLengths.Sort();
            return this;
        }

        public override string ToString() {
            return Caption;
        }
    }
}
