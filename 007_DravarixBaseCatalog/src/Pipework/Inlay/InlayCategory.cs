/*
 * Defines a named inlay thickness that holds inlay items of various widths. Each category
 * registers itself with InlayProvider when constructed. When asked, it also creates an option node
 * under the inlay settings so the category can be allowed or disallowed. Items are kept in
 * insertion order, which is the order InlayProvider scans when matching a band width.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Settings;

namespace Dravarix.Base.Catalog.Pipework.Inlay
{
    public class InlayCategory
    {
        public InlayCategory(
            string caption,
            string dravarixId,
            double thickness,
            bool allowedByDefault = false,
            bool withOptionNode = true)
        {
            // The thickness is embedded in the caption, which ToString also returns, so warnings
            // name it.
            Caption = $"{caption} ({thickness}mm thickness for selection)";
            DravarixId = dravarixId;
            Thickness = thickness;
            Items = new List<InlayItem>();
            // Every constructed category is registered, including NoInlay, which has no option
            // node.
            InlayProvider.Categories.Add(this);

            if (withOptionNode)
            {
                // The option node is keyed by the category id, and its picture is generated from
                // the same id.
                OptionNode = new DataOptionNode<InlayCategory>(
                    this,
                    DravarixId,
                    InlaySettings.Inlays.Container,
                    Caption,
                    Utils.Picturing.GenerateGetPic(DravarixId),
                    allowedByDefault);
                InlaySettings.Inlays.AddChild(OptionNode);
            }
        }

        public string Caption { get; }
        public string DravarixId { get; }
        public double Thickness { get; }
        public ICollection<InlayItem> Items { get; }
        public IOptionNode OptionNode { get; }

        /// <summary>
        /// Items are appended, so lookup prefers earlier-added items when several fit.
        /// </summary>
        public InlayItem AddItem(double width, string dravarixId, bool requiresOverhang = false)
        {
            var item = new InlayItem(this, width, new DescriptionData(dravarixId), requiresOverhang);
            Items.Add(item);
            return item;
        }

        public override string ToString()
        {
            return Caption;
        }
    }
}
