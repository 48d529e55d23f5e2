using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;
using Dravarix.Core.Converter;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Draft
{
	/// <summary>
	/// Represent a view.<br />
	/// A view is a drawing container and common base for all view types.<br />
	/// </summary>
	/// <seealso cref="View3D" />
	/// <seealso cref="ViewFrontSection" />
	internal class View : Element, IView
	{
		internal View(DbElement element)
			: base(element, DbElementTypeInstance.VIEW)
		{ }

		/// <summary>
		/// Returns the drawing containing the view.
		/// </summary>
		public IDrawing Drawing => this.GetOwnerWithType<IDrawing>(true);

		/// <summary>
		/// Returns or sets the drawlist.<br />
		/// Can contain a valid member or returns <c>null</c> if no member is set.
		/// </summary>
		public IDrawlist Drawlist
		{
			get => DbElement.GetElement<IDrawlist>(DbAttributeInstance.IDLN);
			set => DbElement.SetAttribute(DbAttributeInstance.IDLN, value);
		}

		public IRepresentationRuleset RepresentationRuleset
		{
			get => DbElement.GetElement<IRepresentationRuleset>(DbAttributeInstance.RRSF);
			set => DbElement.SetAttribute(DbAttributeInstance.RRSF, value);
		}

		public IHatchRuleset HatchRuleset
		{
			get => DbElement.GetElement<IHatchRuleset>(DbAttributeInstance.HRSF);
			set => DbElement.SetAttribute(DbAttributeInstance.HRSF, value);
		}

		#region View Plane

		/// <summary>
		///   Returns the normal direction of the camera for the view.<br />
		///   Corresponds to the <i>dir</i> attribute.
		/// </summary>
		public IDirection Direction
		{
			get => DbElement.GetDirection(DbAttributeInstance.DIR).ToIDirection();
			set => DbElement.SetAttribute(DbAttributeInstance.DIR, value.ToAvevaDirection());
		}

		/// <summary>
		///   Returns the center of projection as the camera facing direction for the view.<br />
		///   Corresponds to the <i>thpo</i> attribute.
		/// </summary>
		public IPosition ThroughPosition
		{
			get => DbElement.GetPosition(DbAttributeInstance.THPO).ToIPosition();
			set => DbElement.SetAttribute(DbAttributeInstance.THPO, value.ToAvevaPosition());
		}

		/// <summary>
		///   Returns the camera position for the view.<br />
		///   Corresponds to the <i>frpo</i> attribute.
		/// </summary>
		public IPosition FromPosition
		{
			get => DbElement.GetPosition(DbAttributeInstance.FRPO).ToIPositionOrNull();
			set => DbElement.SetAttribute(DbAttributeInstance.FRPO, value?.ToAvevaPosition());
		}

		/// <summary>
		///   Returns the view scale.<br />
		///   Corresponds to the <i>vsca</i> attribute.
		/// </summary>
		public double Scale
		{
			get => DbElement.GetDouble(DbAttributeInstance.VSCA);
			set => DbElement.SetAttribute(DbAttributeInstance.VSCA, value);
		}

		/// <summary>
		/// Returns the arc tolerance in percentage.<br />
		/// Might be a value greater than 100, if shape is enlarged.<br />
		/// Corresponds to the <i>atol</i> attribute.
		/// </summary>
		public int ArcTolerance
		{
			get => DbElement.GetInteger(DbAttributeInstance.ATOL);
			set => DbElement.SetAttribute(DbAttributeInstance.ATOL, value);
		}

		/// <summary>
		///   Returns the cameras focus displacement towards the view center.<br />
		///   Corresponds to the <i>onpo</i> attribute.
		/// </summary>
		public IXYPosition CameraFocusDisplacement
		{
			get
			{
				double[] a = DbElement.GetDoubleArray(DbAttributeInstance.ONPO);
				return XYPositionExtensions.Create(a[0], a[1]);
			}
			set => DbElement.SetAttribute(DbAttributeInstance.ONPO, new[] { value.X, value.Y });
		}

		/// <summary>
		///   Returns the view angle.<br />
		///   Corresponds to the <i>adeg</i> attribute.
		/// </summary>
		public double Angle
		{
			get => DbElement.GetDouble(DbAttributeInstance.ADEG);
			set => DbElement.SetAttribute(DbAttributeInstance.ADEG, value % 360);
		}

		public IOrientation CameraOrientation
		{
			get => Direction.ToCameraOrientation(Angle);
			set
			{
				Direction = value.ToCameraDirectionAndAngle(out double angle);
				Angle = angle;
			}
		}

		public IOrientedPlane CameraPlane
		{
			get => CameraOrientation.AsPlaneAt(ThroughPosition);
			set
			{
				ThroughPosition = value.AnchorPosition;
				CameraOrientation = value.Orientation;
			}
		}

		#endregion View Plane

		#region Ncheck

		/// <summary>
		///   Returns or sets the positional offset relative to the center of the bounds.<br />
		///   Corresponds to the <i>xypos</i> attribute.
		/// </summary>
		public IXYPosition Center
		{
			get
			{
				double[] a = DbElement.GetDoubleArray(DbAttributeInstance.XYPS);
				return XYPositionExtensions.Create(a[0], a[1]);
			}
			set => DbElement.SetAttribute(DbAttributeInstance.XYPS, new[] { value.X, value.Y });
		}

		/// <summary>
		///   Returns or sets the dimensions.<br />
		///   Corresponds to the <i>size</i> attribute.
		/// </summary>
		public XYSize Size
		{
			get
			{
				double[] a = DbElement.GetDoubleArray(DbAttributeInstance.SIZE);
				return new XYSize(a[0], a[1]);
			}
			set => DbElement.SetAttribute(DbAttributeInstance.SIZE, new[] { value.Width, value.Height });
		}

		/// <summary>
		///   Returns or sets the bounds.<br />
		/// </summary>
		public Dravarix.Base.Geometry.Rectangle Bounds
		{
			get => Dravarix.Base.Geometry.Rectangle.FromCenterAndSize(Center, Size);
			set
			{
				Center = value.Center;
				Size = value.Size;
			}
		}

		#endregion Ncheck

		#region Nheader

		public RotationCode RotationCode
		{
			get => RotationCodeFunctions.Parse(DbElement.GetString(DbAttributeInstance.RCOD));
			set => CurrentElement.WithInternalCurrentElement(this, "rcode " + RotationCodeFunctions.ToPmlFormat(value));
		}

		public LineStyle NoteLineStyle
		{
			get => new LineStyle(DbElement.GetInteger(DbAttributeInstance.NLSTYL));
			set => DbElement.SetAttribute(DbAttributeInstance.NLSTYL, value.Index);
		}

		public IndexedColor NoteLineColor
		{
			get => new IndexedColor(DbElement.GetInteger(DbAttributeInstance.NLCOLO));
			set => DbElement.SetAttribute(DbAttributeInstance.NLCOLO, value.Index);
		}

		public bool ShowFrame
		{
			get => DbElement.GetBool(DbAttributeInstance.LFRA);
			set => DbElement.SetAttribute(DbAttributeInstance.LFRA, value);
		}

		public ViewType ViewType
		{
			get => ViewTypeFunctions.Parse(DbElement.GetString(DbAttributeInstance.VTYP));
			set => CurrentElement.WithInternalCurrentElement(this, "vtype " + ViewTypeFunctions.ToPmlFormat(value));
		}

		public AutoGridAnotationMode AutoGridAnotationMode
		{
			get => AutoGridAnotationModeFunctions.Parse(DbElement.GetString(DbAttributeInstance.AGMODE));
			// Working for Off Mode only
			set
			{
				if (value != AutoGridAnotationMode.Off)
				{
					throw new System.ArgumentException("Only Off supported.");
				}

				DbElement.SetAttribute(DbAttributeInstance.AGMODE, AutoGridAnotationModeFunctions.ToPmlFormat(value));
			}
		}

		public string Function
		{
			get => DbElement.GetString(DbAttributeInstance.FUNC);
			set => DbElement.SetAttribute(DbAttributeInstance.FUNC, value);
		}

		public PositionFormat PositionFormat
		{
			get => PositionFormatExtensions.Parse(DbElement.GetString(DbAttributeInstance.POSFOR));
			set => DbElement.SetAttribute(DbAttributeInstance.POSFOR, value.ToPmlFormat());
		}

		#endregion Nheader

		public IViewLayer CreateLayer()
		{
			return this.CreateAsLastMember<IViewLayer>(DbElementTypeInstance.LAYER);
		}

		public IRepresentationRule CreateRule()
		{
			return this.CreateAsLastMember<IRepresentationRule>(DbElementTypeInstance.RRULE);
		}

		/// <summary>
		///   Adds and returns a <see cref="IViewSection">view section</see> with the given <paramref name="planes"/>.
		/// </summary>
		public IViewSection AddViewSection(ISectionPlane planes)
		{
			var section = this.CreateAsLastMember<IViewSection>(DbElementTypeInstance.VSECTION);
			section.Planes = planes;
			return section;
		}
	}
}
