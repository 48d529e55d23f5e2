/*
 * A length requirement for a console profile that is resolved on the first check rather than at
 * construction. The profile's setting and its special-length option are therefore read when the
 * first state set is evaluated. Once a requirement has been built it is kept, and later changes to
 * the special-length option do not alter it.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Settings;
using Dravarix.Base.Utils.Registration.Base;
using System.Linq;

namespace Dravarix.Base.Catalog.Profiles
{
    internal class LazyProfileLengthRequirement : IRequirement
    {
        private IRequirement _actualRequirement;

        public LazyProfileLengthRequirement(IProfileData profileData)
        {
            ProfileData = profileData;
            Caption = $"Requires {ProfileData} to be within allowed length.";
        }

        private IProfileData ProfileData { get; }

        public string Caption { get; }

        public IRequirement Require => this;

        public bool IsFulfilledBy(StateSet states)
        {
            if (_actualRequirement == null) { InitializeRequirement(); }
            // When no requirement could be built (a non-console profile, or a maximum of 0), every
            // state set passes and initialisation is tried again on the next call.
            return _actualRequirement?.IsFulfilledBy(states) ?? true;
        }
        private void InitializeRequirement()
        {
            IBaseDataSetting setting = BaseDataSetting.ViaDravarixId.Get(((IBaseData)ProfileData).DravarixId);
            double maxDefaultLength;
            // Special lengths count toward the maximum when there are none, when no special option
            // is linked, or when that option is allowed; otherwise they are excluded. Example:
            // lengths 300, 600 and 1200 with 1200 special and the option not allowed give 600.
            if (!ProfileData.SpecialLengths.Any() || setting.SpecialSetting?.IsAllowed != false)
            { maxDefaultLength = ProfileData.AvailableLengths.Any() ? ProfileData.AvailableLengths.Max() : 0; }
            else { maxDefaultLength = ProfileData.AvailableLengths.Except(ProfileData.SpecialLengths).DefaultIfEmpty(0).Max(); }

            if (ProfileData.IsConsole && maxDefaultLength > 0)
            {
                // An attached console is limited by its own length. An owning one is limited by
                // its total length up to the maximum and by each half up to half of it, e.g. 600
                // overall with 300 towards the start and 300 towards the end.
                if (ProfileData.IsUsedAsAttached)
                { _actualRequirement = ProfileProperties.AttachedProfileLength.RequireMax(maxDefaultLength, 0.5); }
                else
                {
                    _actualRequirement = new AllOfManyRequirement(ProfileProperties.OwningProfileLength.RequireMax(maxDefaultLength, 0.5),
                                                                  ProfileProperties.OwningLengthToStart.RequireMax(maxDefaultLength / 2, 0.25),
                                                                  ProfileProperties.OwningLengthToEnd.RequireMax(maxDefaultLength / 2, 0.25));
                }
            }
        }

        public override string ToString() => Caption;
    }
}
