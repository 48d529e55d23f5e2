/*
 * Binds GadgetEvents to a 3D view gadget and keeps a NetVolumeViewTransform of its camera up to
 * date. The host's View3D is reached by reflection from the gadget control's window handle. When
 * it is found, the transform is read directly and the view's ViewTransformationChanged event
 * triggers re-reads; otherwise the transform comes from a PML round trip using the gadget name.
 * Setting the gadget, rotating and each view change all end in UpdateCurrentViewTransform, whose
 * setter raises CurrentViewTransformChanged and RadiusChanged.
 */
using Aveva.Core3D.Graphics;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Base.Geometry;
using Dravarix.Core.Interop.Design.Internal;
using Dravarix.Core.PmlNet;
using Dravarix.Core.PmlNet.Reflection;
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Dravarix.Core.Interop.Design
{
	public class VolumeView : GadgetEvents
	{
		/// <summary>
		/// Null when no gadget is set; replaced only through the private CurrentViewTransform
		/// setter.
		/// </summary>
		private NetVolumeViewTransform currentViewTransform;

		/// <summary>
		/// True until the first UpdateCurrentViewTransform; UpdateCurrentViewTransformIfNeeded
		/// reads it.
		/// </summary>
		private bool CurrentViewTransformNeedsUpdate = true;

		private IContainer components;

		/// <summary>
		/// Owned by components and disposed with it; each tick stops it and re-reads the transform.
		/// </summary>
		private Timer DelayTimer;

		[Category("Behavior")]
		[Description("Fired when CurrentViewTransform is modified.")]
		public event EventHandler CurrentViewTransformChanged;

		[Category("Behavior")]
		[Description("Fired when the Radius property changed.")]
		public event EventHandler RadiusChanged;

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new event EventHandler MouseEnter
		{
			add
			{
				base.MouseEnter += value;
			}
			remove
			{
				base.MouseEnter -= value;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new event EventHandler MouseLeave
		{
			add
			{
				base.MouseLeave += value;
			}
			remove
			{
				base.MouseLeave -= value;
			}
		}

		[Browsable(false)]
		public NetVolumeViewTransform CurrentViewTransform
		{
			get
			{
				return currentViewTransform;
			}
			private set
			{
				// Radius reads currentViewTransform, so it must be captured before the field
				// changes to give the old value.
				double radius = Radius;
				NetVolumeViewTransform netVolumeViewTransform = currentViewTransform;
				currentViewTransform = value;
				// Compares formatted text through Equals, so a newly read but equal camera raises
				// nothing; null to non-null, or back, always raises.
				if (netVolumeViewTransform != value)
				{
					this.CurrentViewTransformChanged?.Invoke(this, EventArgs.Empty);
				}
				// With no old transform the old radius is 1000, so a first transform with radius
				// 1000 raises no RadiusChanged.
				if (radius != Radius)
				{
					this.RadiusChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		[Browsable(false)]
		public double Radius
		{
			get
			{
				if (CurrentViewTransform == null)
				{
					// This fallback matches the NetVolumeViewTransform default radius.
					return 1000.0;
				}
				return CurrentViewTransform.Radius;
			}
		}

		[Browsable(false)]
		private object Document
		{
			get
			{
				Control druidControl = DruidControl;
				if (druidControl == null)
				{
					return null;
				}
				// Gets the host singleton through its static Get method; an instance of any other
				// type means no document.
				MethodInfo method = AvevaReflection.StarCadUIInstanceType.GetMethod("Get", BindingFlags.Static | BindingFlags.Public);
				object instance = method?.Invoke(null, null);
				Type type = instance?.GetType();
				if (type != AvevaReflection.StarCADDesiType)
				{
					return null;
				}
				object view3dManager = AvevaReflection.StarCADDesiType?.InvokeMember("View3dManager", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.GetProperty, null, instance, new object[0]);
				if (view3dManager == null)
				{
					return null;
				}
				IDictionary dictionary = AvevaReflection.View3DManagerDesi.InvokeMember("docByDruidCanvasHandle", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.GetField, null, view3dManager, new object[0]) as IDictionary;
				if (dictionary == null)
				{
					return null;
				}
				// Checked first so a missing handle gives null rather than depending on how the
				// dictionary's indexer treats absent keys.
				if (dictionary.Keys.OfType<IntPtr>().Contains(druidControl.Handle))
				{
					return dictionary[druidControl.Handle];
				}
				return null;
			}
		}

		[Browsable(false)]
		private View3D View3D
		{
			get
			{
				object document = Document;
				Type type = document?.GetType();
				// Exact type match; a null document or any other type yields null, which sends
				// callers to the PML path.
				if (type != AvevaReflection.CIEDocumentType)
				{
					return null;
				}
				return (View3D)AvevaReflection.CIEDocumentType.InvokeMember("View3D", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.GetProperty, null, document, new object[0]);
			}
		}

		public VolumeView()
		{
			InitializeComponent();
		}

		public VolumeView(IContainer container)
			: base(container)
		{
			InitializeComponent();
		}

		public static string GetMainViewName()
		{
			// Returns empty when the module is UNSET; an empty name makes SetGadget clear the
			// gadget.
			if (PmlEnvironment.AvevaModule == AvevaModule.UNSET)
			{
				return string.Empty;
			}
			// Otherwise asks PML for the full name of the first entry in the views list.
			return (string)PmlCommands.RunBatch("return !!gphViews.views[1].fullName()");
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			DelayTimer = new System.Windows.Forms.Timer(components);
			DelayTimer.Interval = 1000;
			DelayTimer.Tick += DelayTimer_Tick;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Disposes the timer through its container before the base clears event handlers.
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public void UpdateCurrentViewTransform()
		{
			// An empty name means no gadget, so the transform becomes null.
			if (GadgetName == "")
			{
				CurrentViewTransform = null;
			}
			else if (TryGetView3D(out View3D view3D))
			{
				CurrentViewTransform = NetVolumeViewTransform.GetFromView3D(view3D);
			}
			else
			{
				CurrentViewTransform = NetVolumeViewTransform.GetFromGadget(GadgetName);
			}
			CurrentViewTransformNeedsUpdate = false;
		}

		private void UpdateCurrentViewTransformIfNeeded()
		{
			ExceptionHandling.WarnAndIgnoreException((Action)delegate
			{
				// Exceptions are logged as warnings and swallowed so a failed read does not
				// escape.
				if (CurrentViewTransformNeedsUpdate)
				{
					UpdateCurrentViewTransform();
				}
			}, "Unhandled Exception");
		}

		private void DelayTimer_Tick(object sender, EventArgs e)
		{
			ExceptionHandling.WarnAndIgnoreException((Action)delegate
			{
				// Stopped first so the update runs once per start, even if it throws.
				DelayTimer.Stop();
				UpdateCurrentViewTransform();
			}, "Unhandled Exception");
		}

		public void SetRotationThrough(IPosition position)
		{
			if (!(GadgetName == ""))
			{
				// Rotates through PML, then re-reads the camera at once because the view has
				// changed.
				PmlCommands.Run("!!gphViews.rotate(" + GadgetName + ", " + Dravarix.Base.Addin.Infrastructure.ConverterExtensions.FormatAsAddinPosition(position) + " )");
				UpdateCurrentViewTransform();
			}
		}

		public override bool SetGadget(string name)
		{
			if (base.SetGadget(name))
			{
				// Reads the new camera right after binding; an empty name succeeds in the base and
				// yields a null transform.
				UpdateCurrentViewTransform();
				return true;
			}
			return false;
		}

		public void Refresh()
		{
			string gadgetName = GadgetName;
			if (!string.IsNullOrEmpty(gadgetName))
			{
				PmlCommands.Run(gadgetName + ".refresh()");
			}
		}

		public void ForceRepaintViaScroll()
		{
			string gadgetName = GadgetName;
			if (!(gadgetName == ""))
			{
				if (TryGetView3D(out View3D view3D))
				{
					// Nudging the radius by 0.01% and restoring it forces two redraws while
					// leaving the camera as before; e.g. 5000 becomes 5000.5, then 5000 again.
					double radius = view3D.GetRadius();
					view3D.SetRadius(1.0001 * radius);
					view3D.MapView();
					view3D.SetRadius(radius);
					view3D.MapView();
				}
				else
				{
					// Same nudge through PML when no View3D is reachable, sent as one batch with
					// the radius kept in a PML variable.
					PmlCommands.RunBatch("!radius = " + gadgetName + ".radius", gadgetName + ".radius = 1.0001 * !radius", gadgetName + ".radius = !radius");
				}
			}
		}

		private bool TryGetView3D(out View3D view3D)
		{
			view3D = View3D;
			return view3D != null;
		}

		private void View3D_ViewTransformationChanged(object sender, View3DEventArgs args)
		{
			UpdateCurrentViewTransform();
		}

		protected override void SetEventHandlers()
		{
			// Base first, because it attaches to the new control and View3D is found through that
			// control.
			base.SetEventHandlers();
			View3D view3D = View3D;
			if (view3D != null)
			{
				view3D.ViewTransformationChanged += View3D_ViewTransformationChanged;
			}
		}

		protected override void ClearEventHandlers()
		{
			// Runs while Gadget still names the old gadget, so the handler is removed from the old
			// view.
			base.ClearEventHandlers();
			View3D view3D = View3D;
			if (view3D != null)
			{
				view3D.ViewTransformationChanged -= View3D_ViewTransformationChanged;
			}
		}
	}
}
