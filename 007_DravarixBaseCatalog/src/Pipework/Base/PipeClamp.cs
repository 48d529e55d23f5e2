/*
 * Describes one configurable clamp size within a clamp group. The constructor derives a default
 * width, an optional standard bore and a caption from the clamp data's width range. Family, height
 * mode, present properties and linkage palettes come from the group. The subclass creates the
 * matching brick on first access, and that brick is reused afterwards.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data.Pipework;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Pipework.PipeSize;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Pipework.Base
{
    public abstract class PipeClamp : IConfigEntry
    {
        public PipeClampGroup Group { get; }
        public string ConfigId => DravarixId;
        public string ConfigCaption { get; }
        public IBaseData Data { get; }
        public string DravarixId { get; }
        public IFamily Family { get; }
        public double DefaultClampWidth { get; }
        public double MinimumClampWidth { get; }
        public double MaximumClampWidth { get; }
        public bool CanHaveInlay { get; }
        public HeightMode HeightMode { get; }
        public int? BoreOrNull { get; }
        public IEnumerable<LinkagePalette> SupportedLinkagePalettes { get; }
        public IEnumerable<RodSizeData> SupportedRodSizes { get; }
        public ICollection<IPresentProperty> PresentProperties { get; }

        /// <summary>
        /// Filled on the first read of PipeClampBrick through CreateBrick; later reads return the
        /// same brick.
        /// </summary>
        private PipeClampBrick _pipeClampBrick;
        public PipeClampBrick PipeClampBrick
        {
            get
            {
                if (_pipeClampBrick == null)
                {
                    _pipeClampBrick = CreateBrick();
                }
                return _pipeClampBrick;
            }
        }

        protected abstract PipeClampBrick CreateBrick();

        protected PipeClamp(string dravarixId, IBaseData data, PipeClampGroup group, IPipeClampData clampData)
        {
            Data = data;
            Family = group.Family;
            Group = group;
            DravarixId = dravarixId;
            // The default width is the standard diameter found for the width range and clamp
            // material. When no standard size matches, it falls back to the minimum width.
            var defaultClampWidthOrNull = PipeSizes.GetStandardDiameterOrNull(clampData.MinClampWidth, clampData.MaxClampWidth, group.ClampMaterial);
            DefaultClampWidth = defaultClampWidthOrNull ?? clampData.MinClampWidth;
            MinimumClampWidth = clampData.MinClampWidth;
            MaximumClampWidth = clampData.MaxClampWidth;
            CanHaveInlay = clampData.InlayPossible;
            HeightMode = group.HeightMode;
            // This is the group's own collection, so anything added through either object shows up
            // in both.
            PresentProperties = group.PresentProperties;
            SupportedLinkagePalettes = group.SupportedLinkagePalettes;
            SupportedRodSizes = clampData.SupportedRodSizes;
            var dnInside = string.Empty;
            if (PipeSizes.TryGetStandardBore(MinimumClampWidth, MaximumClampWidth, out var dn))
            {
                BoreOrNull = dn;
                dnInside = $" (DN {dn})";
            }
            // Widths within 0.01 of each other count as one size. Min 20 and max 20.005 give an
            // "about" caption built from DefaultClampWidth, while min 20 and max 25 give "between
            // 20mm and 25mm". Either caption gets a " (DN n)" suffix when a standard bore was
            // found.
            if (DoubleComparisons.IsEqualWith(MinimumClampWidth, MaximumClampWidth, 0.01))
            {
                ConfigCaption = $"about {DefaultClampWidth}mm{dnInside}";
            }
            else
            {
                ConfigCaption = $"between {MinimumClampWidth}mm and {MaximumClampWidth}mm{dnInside}";
            }
        }
    }
}
