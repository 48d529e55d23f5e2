/*
 * Computes an element's model length, asks an order-length resolver whether that length can be
 * ordered, and packages the length with display labels. ForSection, ForAtta and ForRod each derive
 * the model length their own way, and all three share GetLengthProvider for the resolver step. The
 * static LengthSeparator is also read by SimpleLengthProvider.
 */
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Listing.Description
{
    public class LengthProvider : ILengthProvider
    {
        /// <summary>
        /// Process-wide prefix placed before lengths in labels, here and in SimpleLengthProvider.
        /// </summary>
        public static string LengthSeparator { get; set; } = " x ";

        protected LengthProvider(double length, double? orderLength, string lengthLabel, string consoleLengthLabel)
        {
            ActualLength = length;
            OrderLength = orderLength;
            
            LengthLabel = lengthLabel;
            ConsoleLengthLabel = consoleLengthLabel;
        }

        public double ActualLength { get; }
        
        public double? OrderLength { get; }

        public string LengthLabel { get; }

        public string ConsoleLengthLabel { get; }

        /// <summary>
        /// True whenever the resolver found no order length, because OrderLength is then null.
        /// </summary>
        public bool ActualLengthIsNotOrderable => !OrderLength.HasValue;

        public static ILengthProvider ForSection(IAddinSectionElement section, IOrderLengthResolver orderLengthResolver, DravarixLanguage language)
        {
            var modelLength = section.GetCutLength().ToRoundedInt();
            return GetLengthProvider(modelLength, orderLengthResolver, language);
        }

        public static ILengthProvider ForAtta(IPipeAttaLike atta, IOrderLengthResolver orderLengthResolver, DravarixLanguage language)
        {
            double length = 0;
            try
            {
                // The RodLength reference property wins when present. Otherwise, if point 111
                // exists, the length is the distance from the position to that point minus half
                // the outside diameter. If neither applies, the length is 0.
                length = atta.ReferenceProperties.GetOrNull(DesignParameterKeys.RodLength) ?? (atta.PPoints.Contains(111) ? atta.Position.Distance(atta.PPoints[111].Position) - 0.5 * atta.OutsideDiameter : 0);
            }
            catch
            {
                // Any failure while reading the geometry yields length 0 instead of propagating.
                length = 0;
            }
            
            // Rounds up to the next multiple of 10. For example, 1234.2 gives ceil(123.42) = 124
            // and then 1240, while 1230 stays 1230.
            var modelLength = (length / 10.0).ToCeiledInt() * 10;
        
            return GetLengthProvider(modelLength, orderLengthResolver, language);
        }

        public static ILengthProvider ForRod(ITubingLike tubing, IOrderLengthResolver orderLengthResolver, DravarixLanguage language)
        {
            int modelLength;
            try
            {
                modelLength = tubing.Length.ToRoundedInt();
            }
            catch
            {
                // A failing length read is treated as length 0.
                modelLength = 0;
            }
            
            return GetLengthProvider(modelLength, orderLengthResolver, language);
        }

        private static ILengthProvider GetLengthProvider(int modelLength, IOrderLengthResolver orderLengthResolver, DravarixLanguage language)
        {
            string lengthLabel;
            string consoleLengthLabel;
            // When an order length exists, the display label is empty if the model length equals
            // the rounded order length. Otherwise it is the separator plus the model length, so
            // model 1240 with order 1500 gives " x 1240". The console label always shows the
            // length.
            if (orderLengthResolver.TryGetOrderLength(modelLength, out var orderLength))
            {                
                var orderLengthAsInt = orderLength.ToRoundedInt();
                lengthLabel = modelLength == orderLengthAsInt ? "" : $"{LengthSeparator}{modelLength}";
                consoleLengthLabel = $"{LengthSeparator}{modelLength}";

                return new LengthProvider(modelLength, orderLength, lengthLabel, consoleLengthLabel);
            }
            
            // With no order length, both labels become the localized invalid-length text and
            // OrderLength stays null.
            lengthLabel = ResourceProvider.BaseResource.Get(language, "DESCRIPTION INVALID LENGTH");
            consoleLengthLabel = ResourceProvider.BaseResource.Get(language, "DESCRIPTION INVALID LENGTH");
            
            return new LengthProvider(modelLength, null, consoleLengthLabel, lengthLabel);
        }
    }
}
