/*
 * Defines the drawing behaviour that all primitives share, and their XML form. Paint filters by
 * the painter's drawing level, puts the primitive's own colour in place for the duration of the
 * call, and hands the geometry to PaintInternal in the subclass. The DTO base copies the level
 * range and colour in both directions around the subclass-specific ToPrimitiveInternal.
 */
using Dravarix.Habitus.Model.Evaluation;
using System.Xml.Serialization;

namespace Dravarix.Habitus.Model.Primitives
{
    public abstract class AnyPrimitive
    {
        public int MinimumDrawingLevel { get; set; }

        public int MaximumDrawingLevel { get; set; } = 10;

        public string ColorName { get; set; }

        public void Paint(IEvaluationContext context, IPainter3D painter)
        {
            // Both bounds are inclusive: with the defaults 0 and 10, levels 0 through 10 draw and
            // level 11 is skipped.
            if (MinimumDrawingLevel <= painter.DrawingLevel && painter.DrawingLevel <= MaximumDrawingLevel)
            {
                bool useColorName = !string.IsNullOrEmpty(ColorName);
                string colorNameBak = null;
                if (useColorName)
                {
                    // The painter's colour is saved so that primitives painted afterwards get the
                    // colour that was set before this one.
                    colorNameBak = painter.ColorName;
                    painter.ColorName = ColorName;
                }

                PaintInternal(context, painter);

                if (useColorName)
                {
                    painter.ColorName = colorNameBak;
                    return;
                }
            }
            else
            {
                painter.SkipPrimitive(this);
            }
        }

        protected abstract void PaintInternal(IEvaluationContext context, IPainter3D painter);

        public abstract AnyPrimitiveDTO ToDataTransferObject();
    }

    public abstract class AnyPrimitiveDTO
    {
        [XmlAttribute("min-level")]
        [System.ComponentModel.DefaultValue(0)]
        public int MinimumDrawingLevel { get; set; }

        [XmlAttribute("max-level")]
        [System.ComponentModel.DefaultValue(10)]
        public int MaximumDrawingLevel { get; set; } = 10;

        [XmlAttribute("color")]
        [System.ComponentModel.DefaultValue("")]
        public string ColorName { get; set; }

        public AnyPrimitiveDTO()
        { }

        public AnyPrimitiveDTO(AnyPrimitive prim)
        {
            MinimumDrawingLevel = prim.MinimumDrawingLevel;
            MaximumDrawingLevel = prim.MaximumDrawingLevel;
            ColorName = prim.ColorName;
        }

        public AnyPrimitive ToPrimitive()
        {
            AnyPrimitive result = ToPrimitiveInternal();
            result.MinimumDrawingLevel = MinimumDrawingLevel;
            result.MaximumDrawingLevel = MaximumDrawingLevel;
            // An empty colour attribute becomes null, so Paint treats it like no colour and leaves
            // the painter's colour untouched.
            result.ColorName = ColorName != "" ? ColorName : null;
            return result;
        }

        protected abstract AnyPrimitive ToPrimitiveInternal();
    }
}
