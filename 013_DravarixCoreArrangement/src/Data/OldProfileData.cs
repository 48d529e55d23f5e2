/*
 * Profile data that ties a BaseData identity to an AddinProfile, three flags and three read-only
 * length lists. The full constructor copies the profile, flags and available lengths, then
 * registers the instance in AddinProfileDataRegistry. The short constructor does neither, so
 * Profile stays null and the flags stay false. This class fills only the available lengths; the
 * special and freezed lists stay empty.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Utils;
using Dravarix.Core.Data;

namespace Dravarix.Core.Arrangement.Data
{
    public class OldProfileData : BaseData, IProfileData
    {
        public IRequirement LengthRequirementOrNull { get; set; }
        /// <summary>
        /// The backing lists are exposed only through the read-only collection properties further
        /// down.
        /// </summary>
        private readonly ReadOnlyBackingList<double> _availableLengths = new ReadOnlyBackingList<double>();
        private readonly ReadOnlyBackingList<double> _specialLengths = new ReadOnlyBackingList<double>();
        private readonly ReadOnlyBackingList<double> _freezedLengths = new ReadOnlyBackingList<double>();

        /// <summary>
        /// Sets only the identity: Profile, GetPic and the flags stay unset, no lengths are added,
        /// and nothing is registered.
        /// </summary>
        public OldProfileData(string dravarixId, IAddinIdentifier identifier)
            : base(dravarixId, identifier) { }

        public OldProfileData(string dravarixId, string catSpecName, AddinProfile profile,
            bool isDefault, bool isConsole, bool lengthIncludesPlate,
            params double[] availableLengths) : base(dravarixId, new AvevaDataIdentifier(catSpecName))
        {
            this.Profile = profile;
            IsDefault = isDefault;
            IsConsole = isConsole;
            LengthIncludesPlate = lengthIncludesPlate;
            // The picture source is taken from the profile passed in.
            GetPic = profile.GetPic;
            // Passing no lengths leaves the list empty.
            _availableLengths.AddRange(availableLengths);
            // Registration runs last, after every field above is assigned, so the registry
            // receives a fully populated object.
            AddinProfileDataRegistry.Instance.Register(this);
        }

        public AddinProfile Profile { get; }

        /// <summary>
        /// Is this profile better left unspecified by default?
        /// </summary>
        public bool IsDefault { get; }

        /// <summary>
        /// Is this profile deriving from a console steelwork?
        /// </summary>
        public bool IsConsole { get; }

        /// <summary>
        /// This profile has a plate already included in its refence length.
        /// </summary>
        public bool LengthIncludesPlate { get; }

        /// <summary>
        /// Returns the backing list itself rather than a copy.
        /// </summary>
        public IDravarixReadOnlyCollection<double> AvailableLengths
        {
            get { return _availableLengths; }
        }

        public IDravarixReadOnlyCollection<double> SpecialLengths
        {
            get { return _specialLengths; }
        }

        public IDravarixReadOnlyCollection<double> FreezedLengths
        {
            get { return _freezedLengths; }
        }
    }
}
