using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    /// The <see cref="IViewLayer"/> implementation.
    /// </summary>
    internal class ViewLayer : Element, IViewLayer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewLayer"/> class.
        /// </summary>
        /// <param name="element">the element.</param>
        internal ViewLayer(DbElement element)
                : base(element, DbElementTypeInstance.LAYER)
        {
        }

        #region IViewLayer implementation

        /// <summary>
        /// Gets or sets the position in design coordinates of the current draft view layer.
        /// </summary>
        public IXYPosition Position
        {
            get
            {
                var position = DbElement.GetDoubleArray(DbAttributeInstance.XYPS);
                return XYPositionExtensions.Create(position[0], position[1]);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.XYPS, new[] { value.X, value.Y });
            }
        }

        /// <summary>
        /// Gets or sets the default note line style for the current draft view layer.
        /// </summary>
        public LineStyle DefaultNoteLineStyle
        {
            get
            {
                return new LineStyle(DbElement.GetInteger(DbAttributeInstance.NLSTYL));
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.NLSTYL, value.Index);
            }
        }

        /// <summary>
        /// Gets or sets the default note line color for the current draft view layer.
        /// </summary>
        public IndexedColor DefaultNoteLineColor
        {
            get
            {
                return new IndexedColor(DbElement.GetInteger(DbAttributeInstance.NLCOLO));
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.NLCOLO, value.Index);
            }
        }

        /// <summary>
        /// Gets or sets the default text color for the current draft.
        /// </summary>
        public IndexedColor DefaultTextColor
        {
            get
            {
                return new IndexedColor(DbElement.GetInteger(DbAttributeInstance.TXCOLO));
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.TXCOLO, value.Index);
            }
        }

        /// <summary>
        /// Gets or sets the default character height for the current draft view layer.
        /// </summary>
        public double DefaultCharacterHeight
        {
            get
            {
                return DbElement.GetDouble(DbAttributeInstance.CHEI);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.CHEI, value);
            }
        }

        /// <summary>
        /// Gets or sets the default line spacing factor for the current draft view layer.
        /// </summary>
        public double DefaultLineSpacingFactor
        {
            get
            {
                return DbElement.GetDouble(DbAttributeInstance.LSPA);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.LSPA, value);
            }
        }

         /// <summary>
         /// Gets or sets the default character spacing factor for the current draft view layer.
         /// </summary>
         public double DefaultCharacterSpacingFactor
         {
            get
            {
              return DbElement.GetDouble(DbAttributeInstance.CSPA);
            }
            set
            {
              DbElement.SetAttribute(DbAttributeInstance.CSPA, value);
            }
         }

        /// <summary>
        /// Gets or sets the default text justification for the current draft view layer.
        /// Once it is used in PML and the informations are 'internalized' in the element, then it is impossible to reset.
        /// </summary>
        public TextJustification DefaultTextJustification
        {
            get
            {
                return TextJustificationFunctions.Parse(DbElement.GetString(DbAttributeInstance.JUST));
            }
            set
            {
                CurrentElement.WithInternalCurrentElement(this, "just " + value.ToPmlFormat());
            }
        }

        /// <summary>
        /// Gets or sets the default text alignment for the current draft view layer.
        /// Once it is used in PML and the informations are 'internalized' in the element, then it is impossible to reset.
        /// </summary>
        public MultilineVerticalAlignment DefaultTextAlignment
        {
            get
            {
                return MultilineVerticalAlignmentFunctions.Parse(DbElement.GetString(DbAttributeInstance.ALIGN));
            }
            set
            {
                CurrentElement.WithInternalCurrentElement(this, "align " + value.ToPmlFormat());
            }
        }

        /// <summary>
        /// Gets or sets the default dimension line style for the current draft view layer.
        /// </summary>
        public LineStyle DefaultDimensionLineStyle
        {
            get
            {
                return new LineStyle(DbElement.GetInteger(DbAttributeInstance.DLSTYL));
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.DLSTYL, value.Index);
            }
        }

        /// <summary>
        /// Gets or sets the default projection line style for the current draft view layer.
        /// </summary>
        public LineStyle DefaultProjectionLineStyle
        {
            get
            {
                return new LineStyle(DbElement.GetInteger(DbAttributeInstance.PLSTYL));
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.PLSTYL, value.Index);
            }
        }

        /// <summary>
        /// Gets or sets the kind of terminator of the dimension lines to the current draft view layer.
        /// If set to <see cref="DimensionTerminatorCode.Inherit"/>, it takes the terminator
        /// defined in the drafting.
        /// </summary>
        public DimensionTerminatorCode DefaultDimensionTerminatorCode
        {
            get
            {
                return DimensionTerminatorCodeFunctions.Parse(DbElement.GetString(DbAttributeInstance.DTER));
            }
            set
            {
                if (value == DimensionTerminatorCode.Inherit)
                {
                    DefaultDimensionTerminatorCode = this.GetOwnerWithType<IDrawing>(true).DimensionLineTerminators;
                    return;
                }

                CurrentElement.WithInternalCurrentElement(this, "dter " + value.ToPmlFormat());
            }
        }

        /// <summary>
        /// Gets or sets the default leader-line style for the current draft view layer.
        /// </summary>
        public LineStyle DefaultLabelLeaderLineStyle
        {
            get
            {
                return new LineStyle(DbElement.GetInteger(DbAttributeInstance.LLSTYL));
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.LLSTYL, value.Index);
            }
        }

        /// <summary>
        /// Gets or sets the default label frame line style for the current draft view layer.
        /// </summary>
        public LineStyle DefaultLabelFrameLineStyle
        {
            get
            {
                return new LineStyle(DbElement.GetInteger(DbAttributeInstance.LFSTYL));
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.LFSTYL, value.Index);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="DraftFont"/> to use in the current draft layer.
        /// A <c>DraftFont</c> is an element that represents a catalog of text definitions.
        /// </summary>
        public DraftFont Font
        {
            get
            {
                return new DraftFont(DbElement.GetInteger(DbAttributeInstance.FONT));
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.FONT, value.Index);
            }
        }

        /// <summary>
        /// Gets or sets the current draft view layer purpose.
        /// </summary>
        public string Purpose
        {
            get
            {
                return DbElement.GetString(DbAttributeInstance.PURP);
            }
            set
            {
                DbElement.SetWordAttribute(DbAttributeInstance.PURP, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the current draft view layer is visible or not.
        /// </summary>
        public bool Visible
        {
            get
            {
                return DbElement.GetBool(DbAttributeInstance.LVIS);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.LVIS, value);
            }
        }

        /// <summary>
        /// Gets or sets the format of the position in design coordinates
        /// of the current draft view layer.
        /// </summary>
        public PositionFormat PositionFormat
        {
            get
            {
                return PositionFormatExtensions.Parse(DbElement.GetString(DbAttributeInstance.POSFOR));
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.POSFOR, value.ToPmlFormat());
            }
        }

        /// <summary>
        /// Creates a general label.
        /// </summary>
        /// <returns>The <see cref="IGeneralLabel"/>.</returns>
        public IGeneralLabel CreateGeneralLabel()
        {
            return this.CreateAsLastMember<IGeneralLabel>(DbElementTypeInstance.GLABEL);
        }

        /// <summary>
        /// Creates a special label.
        /// </summary>
        /// <returns>The <see cref="ISpecialLabel"/>.</returns>
        public ISpecialLabel CreateSpecialLabel()
        {
            return this.CreateAsLastMember<ISpecialLabel>(DbElementTypeInstance.SLABEL);
        }

        /// <summary>
        /// Creates a linear dimension.
        /// </summary>
        /// <param name="direction">the direction of the dimension.</param>
        /// <returns>the dimension.</returns>
        public ILinearDimension CreateLinearDimension(IDirection direction)
        {
            var dimension = this.CreateAsLastMember<ILinearDimension>(DbElementTypeInstance.LDIMENSION);
            dimension.Direction = direction;
            return dimension;
        }

       /// <summary>
        /// Creates a note as a new member in the end of the list of the members of the current draft view layer.
        /// </summary>
        /// <returns>The note.</returns>
        public IViewNote CreateNote()
        {
            var note = this.CreateAsLastMember<IViewNote>(DbElementTypeInstance.VNOTE);
            if (CurrentAveva.Era != default(AvevaEra))
            {
                note.Blanking = false;
            }

            return note;
        }

        #endregion
    }
}
