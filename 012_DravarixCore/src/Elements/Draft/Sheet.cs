/*
 * Wraps a drawing sheet, mapping its size, drawlist and backing-sheet references, font, title and
 * position format to attributes. It also creates notes, overlays, revisions and views as new last
 * members. Only note creation depends on the current era. Outside Aveva11To13, a new note gets
 * Blanking set to false right after creation.
 */
using Dravarix.Core.PmlNet;
using System;
using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    internal class Sheet : Element, ISheet
    {
        internal Sheet(DbElement element)
             : base(element, DbElementTypeInstance.SHEET) { }

        public new IDrawing Owner => (IDrawing)base.Owner;
        
        public XYSize Size
        {
            get
            {
                double[] size = DbElement.GetDoubleArray(DbAttributeInstance.SIZE);
                // SIZE entries 0 and 1 become width and height, and the setter writes them back in
                // that order.
                return new XYSize(size[0], size[1]);
            }
            set => DbElement.SetAttribute(DbAttributeInstance.SIZE, new[] { value.Width, value.Height });
        }

        public IDrawlist Drawlist
        {
            get => DbElement.GetElement<IDrawlist>(DbAttributeInstance.IDLN);
            set => DbElement.SetAttribute(DbAttributeInstance.IDLN, value);
        }

        public IBackingSheet BackingSheet
        {
            get => DbElement.GetElement<IBackingSheet>(DbAttributeInstance.BSRF);
            set => DbElement.SetAttribute(DbAttributeInstance.BSRF, value);
        }

        public DraftFont Font
        {
            get => new DraftFont(DbElement.GetInteger(DbAttributeInstance.FONT));
            set => DbElement.SetAttribute(DbAttributeInstance.FONT, value.Index);
        }

        /// <summary>
        /// This property is read-only. TTFENA true gives TrueType, and false gives Aveva fonts.
        /// </summary>
        public FontType AcceptedFontType => DbElement.GetBool(DbAttributeInstance.TTFENA) ? FontType.TrueType : FontType.Aveva;
        
        public string Title
        {
            get => DbElement.GetString(DbAttributeInstance.TITL);
            set => DbElement.SetAttribute(DbAttributeInstance.TITL, value);
        }

        public PositionFormat PositionFormat
        {
            get => PositionFormatExtensions.Parse(DbElement.GetString(DbAttributeInstance.POSFOR));
            // The format is stored as its PML text and parsed back on each read.
            set => DbElement.SetAttribute(DbAttributeInstance.POSFOR, value.ToPmlFormat());
        }

        public ISheetNote CreateNote()
        {
            var result = CreateAsLastMember<ISheetNote>(DbElementTypeInstance.NOTE);
            // Under Aveva11To13, the note keeps whatever blanking it was created with.
            if (PmlNet.CurrentAveva.Era != AvevaEra.Aveva11To13) 
            {
                result.Blanking = false;
            }
            return result;
        }

        public IOverlay CreateOverlay()
        {
            return CreateAsLastMember<IOverlay>(DbElementTypeInstance.OLAYER);
        }

        public IRevision CreateRevision()
        {
            // This uses the same type value the Revision constructor expects.
            return CreateAsLastMember<IRevision>(AvevaWorkarounds.RevisionType);
        }

        public IView CreateView()
        {
            return CreateAsLastMember<IView>(DbElementTypeInstance.VIEW);
        }
    }
}
