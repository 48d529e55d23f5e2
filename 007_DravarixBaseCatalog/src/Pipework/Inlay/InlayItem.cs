/*
 * Represents one inlay of a category with a width rounded to whole millimetres, and decides
 * whether it fits a clamp band width.
 */
using System;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Pipework.Inlay
{
    public class InlayItem
    {
        private readonly bool _requiresOverhang;

        internal InlayItem(InlayCategory category, double width, IBaseData data, bool requiresOverhang = false)
        {
            Category = category;
            // Math.Round uses banker's rounding here, so 40.5 becomes 40 and 41.5 becomes 42.
            Width = (int)Math.Round(width);
            Data = data;
            _requiresOverhang = requiresOverhang;
        }

        public int Width { get; }
        private InlayCategory Category { get; }
        public IBaseData Data { get; }
        public double Thickness => Category.Thickness;

        /// <summary>
        /// A 40mm inlay fits a 40mm band normally, but with required overhang it needs a band below
        /// 40.
        /// </summary>
        public bool FitsFor(double bandWidth)
        {
            if (_requiresOverhang)
                return Width > bandWidth;

            return Width >= bandWidth;
        }
    }
}
