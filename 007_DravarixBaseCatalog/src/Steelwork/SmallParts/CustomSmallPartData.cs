/*
 * Exposes one user-configured small part as base data. The caption and the dimensions are read
 * from the wrapped setting on each access, so edits show up at once, and the setting's Dravarix id
 * keys the base.
 */
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Steelwork.SmallParts
{
    public class CustomSmallPartData : BaseData, ISmallPartData
    {
        public CustomSmallPartData(CustomSmallPartSetting setting) : base(setting.DravarixId) =>
            Setting = setting;

        CustomSmallPartSetting Setting { get; }

        public override string Caption => Setting.Description;
        public int Bore => Setting.Bore;
        public int Length => Setting.Length;
        public int UpperLength => Setting.UpperLength;
        public int LowerLength => Setting.LowerLength;
    }
}
