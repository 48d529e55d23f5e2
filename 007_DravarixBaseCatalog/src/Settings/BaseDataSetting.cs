/*
 * Wraps a catalog data item together with its ordered details and the option nodes that decide
 * whether it may be used. Each instance registers itself in the static ViaDravarixId registry
 * while it is being constructed, so lookups by id, such as IsDravarixIdAllowed, see every setting
 * created through Of. The Setting and SpecialSetting nodes are assigned once afterwards. IsAllowed
 * reads the Setting node and caches its answer until ClearCache.
 */
using System;
using System.Drawing;
using System.Linq;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Utils.Registration;
using Dravarix.Base.Utils.Registration.Base;

namespace Dravarix.Base.Catalog.Settings
{
    public class BaseDataSetting : IBaseDataSetting
    {
        /// <summary>
        /// Cached result of IsAllowed; null means it has not been computed yet or was cleared.
        /// </summary>
        private bool? _isAllowed;
        private IOptionNode _setting;
        private IOptionNode _specialSetting;

        protected BaseDataSetting(IBaseData baseData, IBaseDataDetails[] orderedDetails)
        {
            DravarixId = baseData.DravarixId;
            Name = baseData.DravarixId;
            BaseData = baseData;
            PictureFunc = baseData.GetPic;
            OrderedDetails = orderedDetails;

            Add();
        }

        public string DravarixId { get; }
        public string Name { get; }
        private IBaseData BaseData { get; }
        public IBaseDataDetails[] OrderedDetails { get; }
        public Func<Bitmap> PictureFunc { get; }
        
        public IOptionNode Setting
        {
            // Reading before assignment throws, and so does a second assignment, so the node is
            // fixed once set.
            get => _setting ?? throw new InvalidOperationException("Setting must be set with an IBaseDataSetting first");
            set
            {
                if (_setting != null)
                {
                    throw new InvalidOperationException("Setting may only be set once");
                }

                _setting = value;
            }
        }

        public IOptionNode SpecialSetting
        {
            get
            {
                // While unset, this throws only if some detail is a special length; otherwise it
                // returns null.
                if (_specialSetting == null && OrderedDetails.Any(o => o.IsSpecialLength))
                {
                    throw new InvalidOperationException("SpecialSetting must be initialised with an IBaseDataSetting first");
                }

                return _specialSetting;
            }
            set
            {
                if (_specialSetting != null)
                {
                    throw new InvalidOperationException("SpecialSetting may only be set once");
                }

                _specialSetting = value;
            }
        }

        public static StringPropertyRegistry<IBaseDataSetting> ViaDravarixId { get; } =
            new StringPropertyRegistry<IBaseDataSetting>(item => item.DravarixId);

        public bool IsAllowed
        {
            // While no Setting node is set, the cache stays null and false is returned, so a later
            // call tries again. Once a node exists, its answer is kept until ClearCache.
            get => _isAllowed ?? (_isAllowed = _setting?.IsAllowed).GetValueOrDefault();
        }

        public static IBaseDataSetting OfOrNull(IBaseData baseData)
            => baseData is null ? null : Of(baseData);

        public static IBaseDataSetting Of(IBaseData baseData)
            => new BaseDataSetting(baseData, BaseDataDetails.GetOrderedDetailsOf(baseData).ToArray());

        public static IBaseDataSetting[] Of(params IBaseData[] baseDatas)
            => baseDatas.Select(Of).ToArray();

        /// <summary>
        /// Profile data is passed as the base data, and the profile overload supplies the details,
        /// giving one per available length.
        /// </summary>
        public static IBaseDataSetting Of(IProfileData profileData)
            => new BaseDataSetting(
                profileData, BaseDataDetails.GetOrderedDetailsOf(profileData).ToArray()
            );

        public static IBaseDataSetting[] Of(params IProfileData[] profileDatas)
            => profileDatas.Select(Of).ToArray();

        public static bool IsDravarixIdAllowed(string dravarixId, bool defaultIfNotFound)
        {
            // An unknown id returns the caller's default rather than false.
            if (ViaDravarixId.TryGet(dravarixId, out var o))
            {
                return o.IsAllowed;
            }

            return defaultIfNotFound;
        }

        public void ClearCache()
        {
            _isAllowed = null;
        }

        private void Add()
        {
            ViaDravarixId.Register(this);
        }
    }
}
