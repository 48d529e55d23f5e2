/*
 * Describes one catalog clamp entry of an assembly clamp group. The constructor copies the
 * clamping range, inlay and band data, rod sizes and group settings, derives a default clamp
 * width, an optional bore and a config id and caption, and keeps a callback for brick processing.
 * The PipeClampBrick is created lazily on first access and cached. ClampingTolerances must be set
 * before that first access, because the brick's constructor reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Data.Pipework;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Pipework.PipeSize;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Pipework.AssemblyKits
{
    public class PipeClamp : IConfigEntry, IClampingData
    {
        public PipeClamp(string dravarixId, AssemblyClampGroup group, IPipeClampData clampData,
            ConnectionType connectionType, Action<IDataBrick> brickProcessing)
        {
            Data = new AttaData(dravarixId, group.Family.DravarixId);

            Family = group.Family;
            Group = group;
            ConnectionType = connectionType;
            DravarixId = dravarixId;
            // The default width is the diameter of the first pipe size the group's pipe class
            // matches for the catalog range; without a match it is the catalog minimum width.
            DefaultClampWidth = Group.PipeClass.GetFirstMatchOrNull(clampData.MinClampingWidth, clampData.MaxClampingWidth)
                                     ?.Diameter ?? clampData.MinClampingWidth;
            CatalogMinClampWidth = clampData.MinClampingWidth;
            CatalogMaxClampWidth = clampData.MaxClampingWidth;
            CanHaveInlay = clampData.InlayPossible;
            BandWidth = clampData.BandWidth;
            HeightMode = Group.HeightMode;
            PresentProperties = Group.PresentProperties;
            SupportedLinkagePalettes = Group.SupportedLinkagePalettes;
            SupportedRodSizes = clampData.SupportedRodSizes;

            var size = String.Empty;
            // The DN suffix appears in the caption only when a pipe size matches; otherwise
            // BoreOrNull stays null.
            if (Group.PipeClass.TryGetFirstMatch(CatalogMinClampWidth, CatalogMaxClampWidth, out var pipeSize)) {
                BoreOrNull = pipeSize.Bore;
                size = string.Format(" (DN {0})", pipeSize.Bore);
            }

            // A range whose ends are equal within 0.01 counts as one width. In that case the id is
            // the minimum width alone, such as 60, and the caption shows the default width.
            // Otherwise the id is "min-max", such as 57-60, and both ids use the invariant
            // culture.
            if (DoubleComparisons.IsEqualWith(CatalogMinClampWidth, CatalogMaxClampWidth, 0.01)) {
                ConfigId = clampData.MinClampingWidth.ToString(System.Globalization.CultureInfo.InvariantCulture);
                ConfigCaption = string.Format("about {0}mm{1}", DefaultClampWidth, size);
            }

            else {
                ConfigId = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}-{1}", CatalogMinClampWidth, CatalogMaxClampWidth);
                ConfigCaption = string.Format("between {0}mm and {1}mm{2}", CatalogMinClampWidth, CatalogMaxClampWidth, size);
            }

            BrickProcessing = brickProcessing;
        }

        public AssemblyClampGroup Group { get; }
        public string ConfigId { get; }
        public string ConfigCaption { get; }
        public IBaseData Data { get; }
        public string DravarixId { get; }
        public IFamily Family { get; }
        public double DefaultClampWidth { get; }
        public double CatalogMinClampWidth { get; }
        public double CatalogMaxClampWidth { get; }

        public IClampWidthTolerances ClampingTolerances { get; set; }

        public bool CanHaveInlay { get; }
        public double BandWidth { get; }
        public ConnectionType ConnectionType { get; }
        public HeightMode HeightMode { get; }
        public int? BoreOrNull { get; }
        public IEnumerable<Linkage> SupportedLinkagePalettes { get; }
        public IEnumerable<RodSizeData> SupportedRodSizes { get; }
        public ICollection<IPresentProperty> PresentProperties { get; }
        private Action<IDataBrick> BrickProcessing { get; }

        private PipeClampBrick _pipeClampBrick;

        /// <summary>
        /// Built once on first read; later changes to ClampingTolerances or the group data do not
        /// reach the cached brick.
        /// </summary>
        public PipeClampBrick PipeClampBrick
        {
            get {
                if (_pipeClampBrick == null)
                    _pipeClampBrick = CreateBrick();
                return _pipeClampBrick;
            }
        }

        protected virtual PipeClampBrick CreateBrick()
        {
            var brick = new PipeClampBrick(this);

            // Add all present properties from the originating group.
            brick.InformationStates.Add(PresentProperties);

            // Band width and clamp count are recorded only for clamps that can take an inlay; the
            // count is 2 for a double connection and 1 otherwise.
            if (CanHaveInlay) {
                brick.InformationStates.Add(PipeSupportProperties.CanHaveInlay);
                brick.InformationStates.Add(PipeSupportProperties.BandWidth.GetState(BandWidth));
                brick.InformationStates.Add(PipeSupportProperties.ClampCount.GetState(ConnectionType == ConnectionType.Double ? 2 : 1));
            }

            // Present properties are grouped by their Group, and the brick must meet at least one
            // property of each group; two groups therefore give two one-of demands.
            var propertyGroups = from p in PresentProperties group p by p.Group;
            foreach (var requirables in propertyGroups) {
                brick.DemandOneOf(requirables.Cast<IRequirable>().ToArray());
            }

            // The caller's processing runs last, after all group-derived states and demands are in
            // place.
            BrickProcessing(brick);

            return brick;
        }
    }
}
