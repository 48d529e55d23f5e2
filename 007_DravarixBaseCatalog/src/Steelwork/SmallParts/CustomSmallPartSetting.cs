/*
 * Stores one user-defined small part of a category as a persisted setting container holding a
 * description, item number, weight, and upper and lower lengths. On construction it creates those
 * settings with defaults derived from the owning category and the number. It then looks up the
 * matching part description by Dravarix id, points that description back at itself, and finally
 * wraps itself in a CustomSmallPartData. Picture, caption, states, blueprint, hash and equality
 * are delegated to that wrapper, while the bore comes from the category.
 */
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Catalog.Infrastructure;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Dravarix.Base.Catalog.Steelwork.SmallParts
{
    public class CustomSmallPartSetting : DravarixSettingContainer, ISmallPartData
    {
        int               Number { get; }
        public string     DravarixId { get; }
        IBaseData         BaseData { get; }
        CustomSmallPartPartDescription PartDescription { get; }

        DravarixSetting<string>         DescriptionSetting { get; }
        DravarixSetting<string>         ItemNumberSetting { get; }
        DravarixSetting<double>     WeightSetting { get; }
        DravarixSetting<int>          UpperLengthSetting { get; }
        DravarixSetting<int>          LowerLengthSetting { get; }

        /// <summary>
        /// The cast assumes the owning container is the SmallPartCategory given to the constructor.
        /// </summary>
        public SmallPartCategory Category => (SmallPartCategory)OwningContainer;

        public string Description
        {
            get => DescriptionSetting.Value;
            set => DescriptionSetting.Value = value;
        }

        public string ItemNumber
        {
            get => ItemNumberSetting.Value;
            set => ItemNumberSetting.Value = value;
        }

        public double Weight
        {
            get => WeightSetting.Value;
            set => WeightSetting.Value = value;
        }

        public int Bore => Category.Bore;

        /// <summary>
        /// Total length is derived, not stored. For example, upper 40 and lower 25 give 65.
        /// </summary>
        public int Length => UpperLength + LowerLength;

        public int UpperLength
        {
            get => UpperLengthSetting.Value;
            set => UpperLengthSetting.Value = value;
        }

        public int LowerLength
        {
            get => LowerLengthSetting.Value;
            set => LowerLengthSetting.Value = value;
        }

        public CustomSmallPartSetting(int number, SmallPartCategory owner)
            : base(string.Format("Custom{0}", number), owner)
        {
            Number = number;
            // The id includes the owner id, so for owner X and number 3 it is CustomX3, while the
            // container key from the base call is just Custom3.
            DravarixId =  string.Format("Custom{0}{1}", owner.Id, number);

            DescriptionSetting = new StringDravarixSetting(
                "Description", this, string.Format("Custom {0} {1}", owner.Title, number), null);
            ItemNumberSetting = new StringDravarixSetting(
                "ItemNumber", this, string.Format("{0}-{1}", owner.Id, number), null);
            WeightSetting = new DoubleDravarixSetting(
                "Weight", this, 0.00);
            UpperLengthSetting = new IntegerDravarixSetting(
                "UpperLength", this, 0);
            LowerLengthSetting = new IntegerDravarixSetting(
                "LowerLength", this, 0);

            // The data source must return a CustomSmallPartPartDescription for this id, or the
            // cast throws. Setting its Setting afterwards is what lets its weight and texts
            // resolve.
            PartDescription = (CustomSmallPartPartDescription)PartDataSource.ViaDravarixId.Get(DravarixId);
            PartDescription.Setting = this;

            // Created last, after every setting exists, because the wrapper reads them on access.
            BaseData = new CustomSmallPartData(this);
        }

        public System.Func<Bitmap> GetPic => BaseData.GetPic;
        public string Caption => BaseData.Caption;
        public StateSet States => BaseData.States;
        public IBlueprint Blueprint => BaseData.Blueprint;

        public IEnumerable<IPartDescription> PartDescriptions => BaseData.PartDescriptions;

        /// <summary>
        /// Hashing and equality go through the wrapper, so this setting compares the same way its
        /// CustomSmallPartData does.
        /// </summary>
        public override int GetHashCode() => BaseData.GetHashCode();

        public bool Equals(IBaseData other) => BaseData.Equals(other);

        public override string ToString() => $"{Number} – {Description}";
    }
}
