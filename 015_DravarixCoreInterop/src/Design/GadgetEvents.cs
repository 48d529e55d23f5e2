/*
 * Attaches to a named host UI gadget and re-raises its mouse, key and toolbar click events with
 * this component as sender. Assigning Gadget always detaches every handler from the previous
 * gadget before attaching to the new one, so subclasses extend SetEventHandlers and
 * ClearEventHandlers as a matched pair. Preview key events come from a NativeWindowMessages
 * instance. It is attached to the gadget control's window handle only while EnablePreviewMessages
 * is true and a control exists. Plain key events come from the Control's own events. The gadget is
 * found by name in the DruidInternals token table, and its control, tool and name are read through
 * reflection.
 */
using Dravarix.Core.Interop.Design.Internal;
using Dravarix.Core.PmlNet.Reflection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Dravarix.Core.Interop.Design
{
	public class GadgetEvents : Component
	{
		/// <summary>
		/// Backing field; changes go through EnablePreviewMessages so attaching and releasing the
		/// window handle stays in step with it.
		/// </summary>
		private bool EnablePreviewMessagesField;

		/// <summary>
		/// Receives the gadget control's window messages while attached and raises the Preview
		/// events; created once in the constructor and reused across gadget changes.
		/// </summary>
		private readonly NativeWindowMessages NativeWindowMessages;

		/// <summary>
		/// Host UI object found by SetGadget, or null; only changed through the Gadget property so
		/// handlers are moved with it.
		/// </summary>
		private object gadget;

		[Category("Mouse")]
		[Description("Occurs when the mouse wheel is moved.")]
		public event MouseEventHandler MouseWheel;

		[Category("Mouse")]
		[Description("Occurs when the mouse is moved.")]
		public event MouseEventHandler MouseMove;

		[Category("Mouse")]
		[Description("Occurs when a mouse button is pressed.")]
		public event MouseEventHandler MouseDown;

		[Category("Mouse")]
		[Description("Occurs when a mouse button is released.")]
		public event MouseEventHandler MouseUp;

		[Category("Mouse")]
		[Description("Occurs when the mouse enters the gadget's area (without any button pressed).")]
		public event EventHandler MouseEnter;

		[Category("Mouse")]
		[Description("Occurs when the mouse leaves the gadget's area (without any button pressed).")]
		public event EventHandler MouseLeave;

		[Category("Key")]
		[Description("Occurs when an input key is pressed. Can be used to suppress default key handling. This event will only be fired if EnablePreviewMessages is true.")]
		public event KeyPressEventHandler PreviewKeyPress;

		[Category("Key")]
		[Description("Occurs when an input key is pressed.")]
		public event KeyPressEventHandler KeyPress;

		[Category("Key")]
		[Description("Occurs when a key is pressed. Can be used to suppress default key handling. This event will only be fired if EnablePreviewMessages is true.")]
		public event KeyEventHandler PreviewKeyDown;

		[Category("Key")]
		[Description("Occurs when a key is pressed.")]
		public event KeyEventHandler KeyDown;

		[Category("Key")]
		[Description("Occurs when a key is released. Can be used to suppress default key handling. This event will only be fired if EnablePreviewMessages is true.")]
		public event KeyEventHandler PreviewKeyUp;

		[Category("Key")]
		[Description("Occurs when a key is released.")]
		public event KeyEventHandler KeyUp;

		[Category("Action")]
		[Description("Occurs when a toolbar button is clicked.")]
		public event EventHandler ToolClick;

		[DefaultValue(false)]
		[Description("Specify whether PreviewKeyDown, PreviewKeyUp and PreviewKeyPress messages should be invoked.")]
		public bool EnablePreviewMessages
		{
			get
			{
				return EnablePreviewMessagesField;
			}
			set
			{
				// Only a real change toggles the handle, so setting true twice does not attach
				// twice.
				if (value != EnablePreviewMessagesField)
				{
					EnablePreviewMessagesField = value;
					if (value)
					{
						// Does nothing when no gadget control exists yet; SetEventHandlers
						// attaches later, once a gadget is set.
						TryAssignMessageInceptionHandle();
					}
					else
					{
						ReleaseMessageInceptionHandle();
					}
				}
			}
		}

		protected object Gadget
		{
			get
			{
				return gadget;
			}
			set
			{
				// Must run before the assignment: ClearEventHandlers finds the control and tool
				// through the old gadget, so reversing the order would leave handlers on the old
				// control.
				ClearEventHandlers();
				gadget = value;
				SetEventHandlers();
			}
		}

		[Browsable(false)]
		public Control DruidControl
		{
			get
			{
				if (Gadget == null)
				{
					return null;
				}
				// Reads the member named Control from the host UI object type, whether field or
				// property, public or not.
				return (Control)AvevaReflection.UI_Object.InvokeMember("Control", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.GetField | BindingFlags.GetProperty, null, Gadget, new object[0]);
			}
		}

		[Browsable(false)]
		public object ButtonTool
		{
			get
			{
				if (Gadget == null)
				{
					return null;
				}
				// Only button-tool gadgets are read for an mTool member; any other gadget yields
				// null and gets no ToolClick wiring.
				if (AvevaReflection.UI_ButtonTool != null && AvevaReflection.UI_ButtonTool.IsInstanceOfType(Gadget))
				{
					return AvevaReflection.UI_ButtonTool.InvokeMember("mTool", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.GetField | BindingFlags.GetProperty, null, Gadget, new object[0]);
				}
				return null;
			}
		}

		[Browsable(false)]
		public string GadgetName
		{
			get
			{
				if (Gadget == null)
				{
					// Empty rather than null, which VolumeView tests to mean no gadget.
					return "";
				}
				return GetDruidName(Gadget);
			}
		}

		private static bool IsSupportedUiObject(object uiObject)
		{
			if (!AvevaReflection.UI_Object.IsInstanceOfType(uiObject))
			{
				return false;
			}
			return true;
		}

		private static string GetDruidName(object druidObject)
		{
			string text = (string)AvevaReflection.UI_Object.InvokeMember("Name", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.GetProperty, null, druidObject, new object[0]);
			// A null host name becomes empty so callers can compare names without null checks.
			if (text == null)
			{
				return "";
			}
			return text;
		}

		public GadgetEvents()
		{
			NativeWindowMessages = new NativeWindowMessages();
			NativeWindowMessages.KeyDown += NativeWindowMessages_KeyDown;
			NativeWindowMessages.KeyUp += NativeWindowMessages_KeyUp;
			NativeWindowMessages.KeyPress += NativeWindowMessages_KeyPress;
		}

		public GadgetEvents(IContainer container)
			: this()
		{
			// A null container is allowed; the component is then not owned by one.
			if (container != null)
			{
				container.Add(this);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Detaches from the host control and tool so they stop calling into this disposed
				// component.
				ClearEventHandlers();
			}
			base.Dispose(disposing);
		}

		public virtual bool SetGadget(string name)
		{
			// An empty or null name clears the gadget and counts as success.
			if (string.IsNullOrEmpty(name))
			{
				Gadget = null;
				return true;
			}
			var druidTokenTable = DruidInternals.GetDruidTokenTable();
			// Scans every registered object; the first whose name matches case-insensitively wins,
			// e.g. "Main" matches "MAIN".
			foreach (object value in druidTokenTable.Values)
			{
				try
				{
					if (!IsSupportedUiObject(value))
					{
						continue;
					}
					if (GetDruidName(value).Equals(name, StringComparison.InvariantCultureIgnoreCase))
					{
						Gadget = value;
						return true;
					}
				}
				catch (Exception exception)
				{
					// A failing entry is logged and skipped so one bad object does not stop the
					// search.
					Console.WriteLine(exception);
				}
			}
			// No match leaves the current gadget and its handlers untouched.
			return false;
		}

		protected virtual void SetEventHandlers()
		{
			Control druidControl = DruidControl;
			if (druidControl != null)
			{
				druidControl.MouseWheel += OnMouseWheel;
				druidControl.MouseMove += OnMouseMove;
				druidControl.MouseDown += OnMouseDown;
				druidControl.MouseUp += OnMouseUp;
				druidControl.MouseEnter += OnMouseEnter;
				druidControl.MouseLeave += OnMouseLeave;
				druidControl.KeyPress += OnKeyPress;
				druidControl.KeyDown += OnKeyDown;
				druidControl.KeyUp += OnKeyUp;
			}
			object buttonTool = ButtonTool;
			// Exact type comparison, so a subclass of either tool type is not wired; the state
			// button type is checked first.
			if (buttonTool != null && buttonTool.GetType() == AvevaStateButtonTool.Type)
			{
				AvevaStateButtonTool avevaStateButtonTool = new AvevaStateButtonTool(buttonTool);
				avevaStateButtonTool.ToolClick.Add(GadgetEvents_ToolClick);
			}
			else if (buttonTool != null && buttonTool.GetType() == AvevaButtonTool.Type)
			{
				AvevaButtonTool avevaButtonTool = new AvevaButtonTool(buttonTool);
				avevaButtonTool.ToolClick.Add(GadgetEvents_ToolClick);
			}
			// Attaches preview interception to the new control if EnablePreviewMessages is already
			// on.
			TryAssignMessageInceptionHandle();
		}

		protected virtual void ClearEventHandlers()
		{
			Control druidControl = DruidControl;
			if (druidControl != null)
			{
				druidControl.MouseWheel -= OnMouseWheel;
				druidControl.MouseMove -= OnMouseMove;
				druidControl.MouseDown -= OnMouseDown;
				druidControl.MouseUp -= OnMouseUp;
				druidControl.MouseEnter -= OnMouseEnter;
				druidControl.MouseLeave -= OnMouseLeave;
				druidControl.KeyPress -= OnKeyPress;
				druidControl.KeyDown -= OnKeyDown;
				druidControl.KeyUp -= OnKeyUp;
			}
			object buttonTool = ButtonTool;
			if (buttonTool != null && buttonTool.GetType() == AvevaStateButtonTool.Type)
			{
				AvevaStateButtonTool avevaStateButtonTool = new AvevaStateButtonTool(buttonTool);
				avevaStateButtonTool.ToolClick.Remove(GadgetEvents_ToolClick);
			}
			else if (buttonTool != null && buttonTool.GetType() == AvevaButtonTool.Type)
			{
				AvevaButtonTool avevaButtonTool = new AvevaButtonTool(buttonTool);
				avevaButtonTool.ToolClick.Remove(GadgetEvents_ToolClick);
			}
			// Released on every clear so the interceptor never stays on a control that is no
			// longer the gadget.
			ReleaseMessageInceptionHandle();
		}

		private void TryAssignMessageInceptionHandle()
		{
			Control druidControl = DruidControl;
			// No control means no gadget, previews must be enabled, and AssignHandle needs a real
			// window handle.
			if (druidControl != null && EnablePreviewMessages && druidControl.Handle != IntPtr.Zero)
			{
				NativeWindowMessages.AssignHandle(druidControl.Handle);
			}
		}

		private void ReleaseMessageInceptionHandle()
		{
			// Guarded because the interceptor may never have been attached, e.g. when previews
			// were off.
			if (NativeWindowMessages.Handle != IntPtr.Zero)
			{
				NativeWindowMessages.ReleaseHandle();
			}
		}

		private void NativeWindowMessages_KeyDown(object sender, KeyEventArgs e)
		{
			// The interceptor's sender is replaced by this component so handlers see the same
			// sender as for the plain events.
			this.PreviewKeyDown?.Invoke(this, e);
		}

		private void NativeWindowMessages_KeyUp(object sender, KeyEventArgs e)
		{
			this.PreviewKeyUp?.Invoke(this, e);
		}

		private void NativeWindowMessages_KeyPress(object sender, KeyPressEventArgs e)
		{
			this.PreviewKeyPress?.Invoke(this, e);
		}

		protected virtual void OnMouseWheel(object sender, MouseEventArgs e)
		{
			// Handlers receive this component as sender, not the host control; the event args
			// object is passed through unchanged.
			this.MouseWheel?.Invoke(this, e);
		}

		protected virtual void OnMouseMove(object sender, MouseEventArgs e)
		{
			this.MouseMove?.Invoke(this, e);
		}

		protected virtual void OnMouseDown(object sender, MouseEventArgs e)
		{
			this.MouseDown?.Invoke(this, e);
		}

		protected virtual void OnMouseUp(object sender, MouseEventArgs e)
		{
			this.MouseUp?.Invoke(this, e);
		}

		protected virtual void OnMouseEnter(object sender, EventArgs e)
		{
			this.MouseEnter?.Invoke(this, e);
		}

		protected virtual void OnMouseLeave(object sender, EventArgs e)
		{
			this.MouseLeave?.Invoke(this, e);
		}

		protected virtual void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			this.KeyPress?.Invoke(this, e);
		}

		protected virtual void OnKeyDown(object sender, KeyEventArgs e)
		{
			this.KeyDown?.Invoke(this, e);
		}

		protected virtual void OnKeyUp(object sender, KeyEventArgs e)
		{
			this.KeyUp?.Invoke(this, e);
		}

		private void GadgetEvents_ToolClick(object sender, EventArgs e)
		{
			this.ToolClick?.Invoke(this, e);
		}
	}
}
