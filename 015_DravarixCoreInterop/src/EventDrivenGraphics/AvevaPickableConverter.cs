using System;
using System.ComponentModel;
using System.Globalization;

namespace Dravarix.Core.Interop.EventDrivenGraphics
{
    /// <summary>
    ///     Converts an <see cref="AvevaPickable"/> to and from its text: the element type names separated by spaces.
    /// </summary>
    internal class AvevaPickableConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return value is string text
                ? new AvevaPickable(text.Split(new[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                : base.ConvertFrom(context, culture, value);
        }
    }
}
