/*
 * Holds one profile's catalog data: an id, a blueprint, its AddinProfile, flags and three length
 * lists. Every instance registers itself with AddinProfileDataRegistry.Instance while it is being
 * constructed. The legacy constructor derives an entry from an active profile data. It copies that
 * entry's profile and flags, forces IsDefault to false, passes no lengths and remembers the source
 * in ActiveProfileData. SpecialLengths and FreezedLengths are never filled here.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Migration
{
    public class MigrationProfileData : BaseData, IProfileData
    {
        /// <summary>
        /// Example id: legacyId "7" with an active DravarixId "X" gives "Legacy7X".
        /// </summary>
        public MigrationProfileData(string legacyId, IBlueprint blueprint, IProfileData activeProfileData)
            : this($"Legacy{legacyId}{activeProfileData.DravarixId}", blueprint, activeProfileData.Profile, false, activeProfileData.IsConsole, activeProfileData.LengthIncludesPlate, activeProfileData.IsUsedAsAttached)
        {
            // This runs after the chained constructor has already registered the instance, so
            // ActiveProfileData is still null while registration happens.
            ActiveProfileData = activeProfileData;
        }

        private readonly ReadOnlyBackingList<double> _availableLengths = new();
        private readonly ReadOnlyBackingList<double> _specialLengths = new();
        private readonly ReadOnlyBackingList<double> _freezedLengths = new();

        public MigrationProfileData(string dravarixId, IBlueprint blueprint, AddinProfile profile, bool isDefault, bool isConsole,
                             bool lengthIncludesPlate, bool isUsedAsAttached, params double[] availableLengths)
            : base(dravarixId, blueprint, profile.GetPic)
        {
            Profile = profile;

            IsDefault = isDefault;
            IsConsole = isConsole;
            LengthIncludesPlate = lengthIncludesPlate;
            IsUsedAsAttached = isUsedAsAttached;

            // The params array may be empty. The legacy constructor passes none, so
            // AvailableLengths is empty for such entries.
            _availableLengths.AddRange(availableLengths);

            AddinProfileDataRegistry.Instance.Register(this);
        }

        /// <summary>
        /// Null for instances built directly with the full constructor.
        /// </summary>
        public IProfileData? ActiveProfileData { get; }

        public IRequirement? LengthRequirement { get; set; }
        public AddinProfile Profile { get; }
        public bool IsDefault { get; }
        public bool IsConsole { get; }
        public bool LengthIncludesPlate { get; }
        public bool IsUsedAsAttached { get; }
        public IDravarixReadOnlyCollection<double> AvailableLengths => _availableLengths;
        public IDravarixReadOnlyCollection<double> SpecialLengths => _specialLengths;
        public IDravarixReadOnlyCollection<double> FreezedLengths => _freezedLengths;
    }
}
