/*
 * Puts one model element into the host's interactive move/rotate mode and reports changes while
 * that mode is on. Setting Active to true selects the element through PML, enables modify mode and
 * checks the shared editor command; only then are selection and database-change handlers attached.
 * Those handlers raise PositionChanged or OrientationChanged, or queue deactivation on the UI
 * thread when the selection leaves the element. WatchedElement must be usable by the time
 * activation checks it, which is after BeforeActivate fires. All instances share one static
 * command, so its Checked state is global.
 */
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Addin.Elements;
using System;
using System.ComponentModel;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Exceptions;
using Dravarix.Core.Events;
using Dravarix.Core.PmlNet;
using Dravarix.Core.Interop.WindowsForms;

using Aveva.ApplicationFramework.Presentation;
using Aveva.Pdms.Database;
using Aveva.Pdms.Shared;

namespace Dravarix.Core.Interop.Design
{
    /// <summary>
    /// A target-element-dependent equivalent to the 'ME' button.
    ///
    /// Editing is cancelled when the selection changes away from the watched element.
    /// </summary>
    [System.Obsolete("Usage is not recommended due to copious problems and unclear behaviour.")]
    public class ModelEditor : Component
    {
        /// <summary>
        /// Resolved once when the type is first used and shared by every instance; it is null in
        /// design mode.
        /// </summary>
        private static readonly Command ModelEditorCommand = FindModelEditorCommand();

        private System.ComponentModel.IContainer components;

        private static Command FindModelEditorCommand()
        {
            if (WindowsFormsExtensions.InDesignMode())
                return null;
            
            Command command = CommandManager.Instance.Commands["AVEVA.View.CommandModelEditor"];
            
            // When the host has no registered editor command, the legacy PML modify button is
            // wrapped instead.
            if (command == null)
                command = new LegacyButtonCommand();
            
            // Set so that the Checked toggles in BeginEditNode and EndEditNode act through the
            // command.
            command.ExecuteOnCheckedChange = true;
            return command;
        }
        
        /// <summary>
        /// The element whose position will be followed.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IOrientedElement WatchedElement { get; set; }

        /// <summary>
        /// The element that is selected and compared against the selection. A primary joint owned
        /// by a PNODE yields the PNODE; anything else yields WatchedElement itself.
        /// </summary>
        private IElement WatchedSelectionElement
        {
            get 
            {
                IPrimaryJointLike primaryHvacJointLike;
                if (WatchedElement.IsUsableAs(out primaryHvacJointLike))
                {
                    var owner = primaryHvacJointLike.Owner;
                    if (owner.AvevaType == "PNODE")
                        return owner;
                }
                return WatchedElement;
            }
        }

        /// <summary>
        /// Fired when the WatchedElement's position changed while Active is true.
        /// </summary>
        [Category("Behavior")]
        [Description("Fired when the WatchedElement's position changed while Active is true.")]
        public event EventHandler PositionChanged;

        /// <summary>
        /// Fired when the WatchedElement's orientation changed while Active is true.
        /// </summary>
        [Category("Behavior")]
        [Description("Fired when the WatchedElement's orientation changed while Active is true.")]
        public event EventHandler OrientationChanged;
        
        /// <summary>
        /// Fired just before the Active state changes.
        /// </summary>
        [Category("Behavior")]
        [Description("Fired just before the Active state changes.")]
        public event EventHandler BeforeActivate;
        
        /// <summary>
        /// Fired when the Active state changed.
        /// </summary>
        [Category("Behavior")]
        [Description("Fired when the Active state changed.")]
        public event EventHandler ActiveChanged;
        
        /// <summary>
        /// Becomes true only after BeginEditNode reports the command checked, and false only after
        /// EndEditNode has run.
        /// </summary>
        private bool active;

        /// <summary>
        /// Get or set whether this handler is active.
        /// ModelEditor is automatically deactivated when it is disposed.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool Active
        {
            get { return active; }
            set
            {
                // Exceptions thrown in here, such as an unusable element, are warned about and
                // swallowed, so active keeps its old value and ActiveChanged is not raised.
                ExceptionHandling.WarnAndIgnoreException(() =>
                {
                    if (value == active) return;
                    if (value)
                    {
                        // Handlers are attached only if the command really ended up checked;
                        // otherwise active stays false.
                        if (BeginEditNode())
                        {
                            AddEventHandlers();
                            active = value;
                        }
                    }
                    else
                    {
                        // Handlers are removed before EndEditNode clears the selection. active is
                        // cleared afterwards because EndEditNode throws unless Active is still
                        // true.
                        RemoveEventHandlers();
                        EndEditNode();
                        active = value;
                    }
                    // Also raised when activation was attempted but BeginEditNode returned false,
                    // so listeners should read Active rather than assume it flipped.
                    ActiveChanged?.Invoke(this, EventArgs.Empty);
                });
            }
        }

        /// <summary>
        /// True whenever the shared command is checked, whether an instance or the host turned it
        /// on.
        /// </summary>
        public static bool IsAnyModelEditorActive
        {
            get { return ModelEditorCommand.Checked; }
        }

        /// <summary>
        /// Creates a new ModelEditor.
        /// </summary>
        public ModelEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates a new ModelEditor and attached it to the <paramref name="container"/>.
        /// </summary>
        public ModelEditor(IContainer container)
        {
            // The container disposes this component along with its other members, which
            // deactivates it.
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Subscribes to selection changes and database user changes.
        /// </summary>
        private void AddEventHandlers()
        {
            Selection.SelectionChanged += AvevaSelection_SelectionChanged;
            DatabaseEvents.UserChanges += ModelEditor_UserChanges;
        }

        /// <summary>
        /// Unsubscribes from selection changes and database user changes.
        /// </summary>
        private void RemoveEventHandlers()
        {
            Selection.SelectionChanged -= AvevaSelection_SelectionChanged;
            DatabaseEvents.UserChanges -= ModelEditor_UserChanges;
        }

        /// <summary>
        /// Deletes the WatchedElement, if exists.  Also sets WatchedElement to null.
        /// </summary>
        public void DeleteTemporaryElements()
        {
            // The element is deleted only if still usable, but the property is cleared in either
            // case.
            if (WatchedElement.IsUsable())
                WatchedElement.Delete();
            WatchedElement = null;
        }
        
        /// <summary>
        /// Sets the watched element to null if it is no longer usable.
        /// </summary>        
        public void RemoveInvalidElements()
        {
            if (!WatchedElement.IsUsable())
                WatchedElement = null;
        }

        /// <summary>
        /// Clears the selection.
        /// </summary>
        public static void ClearSelection()
        {
            // Making a new, empty PML Selection current empties the host's selection.
            PmlCommands.RunBatch(
                "!sel = object Selection()",
                "!sel.setCurrent()"
            );
        }

        /// <summary>
        /// Attached only while active. Position counts as changed when POS of the watched element
        /// or NPOS of the selection element, for example the owning PNODE, is modified. Orientation
        /// counts as changed on ORI, BANG, OPDI or CUTP; both events can fire for one batch of
        /// changes.
        /// </summary>
        private void ModelEditor_UserChanges(object sender, DbUserChangesEventArgs e)
        {
            // Changes that arrive after the element became unusable are ignored.
            if (!WatchedElement.IsUsable())
                return;

            // Obtain element of selection.  When editing a primary joint, it returns the owning PNODE.
            IElement selection = WatchedSelectionElement;
            
            if (e.IsAttributeModified(WatchedElement, DbAttributeInstance.POS)
                || e.IsAttributeModified(selection, DbAttributeInstance.NPOS))
            {
                PositionChanged?.Invoke(this, EventArgs.Empty);
            }

            if (e.IsAttributeModified(WatchedElement, DbAttributeInstance.ORI)
                || e.IsAttributeModified(WatchedElement, DbAttributeInstance.BANG)
                || e.IsAttributeModified(WatchedElement, DbAttributeInstance.OPDI)
                || e.IsAttributeModified(WatchedElement, DbAttributeInstance.CUTP)
                )
            {
                OrientationChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Never cancels synchronously; every cancel path goes through AsyncAutoCancelModelEditor.
        /// </summary>
        private void AvevaSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!Active)
                return;
            if (!WatchedElement.IsUsable())
            {
                // This occurs if a watched equipment element was deleted.
                AsyncAutoCancelModelEditor();
                return;
            }

            DbElement[] newSelection = Selection.CurrentSelection.Members;
            // An empty or multi-element selection ends editing.
            if (newSelection.Length != 1)
            {
                AsyncAutoCancelModelEditor();
                return;
            }

            // Used specified element for selection comparison
            if (!Equals(AvevaElementFactory.GetOrNull(newSelection[0]), WatchedSelectionElement))
                AsyncAutoCancelModelEditor();
        }

        /// <summary>
        /// BeginInvoke queues the deactivation on the main form's message loop, so unsubscribing
        /// and resetting the selection happen after the current event handler returns. Extra queued
        /// cancels do nothing because the setter returns early when the value is unchanged.
        /// </summary>
        private void AsyncAutoCancelModelEditor()
        {
            AvevaMainForm.Instance.BeginInvoke(new Action(FinishAutoCancelModelEditor));
        }

        private void FinishAutoCancelModelEditor()
        {
            Active = false;
        }

        /// <summary>
        /// disableModelEditor is passed as the inverse of enableModifyMode. With the default true,
        /// modify mode is also disabled for later use.
        /// </summary>
        private void EndEditNode(bool disableModelEditor = true)
        {
            if (!Active)
                throw new InvalidOperationException("not active");

            // Checking first guarantees that the following uncheck is a real state change, even if
            // the command was already unchecked.
            ModelEditorCommand.Checked = true;
            ModelEditorCommand.Checked = false;
            // Clears the selection, leaves modify mode and reapplies the default pick prompt to
            // the views.
            PmlCommands.RunBatch(
                "!sel = object Selection()",
                "!sel.setCurrent()",
                "!modelEditorState = object State()",
                "!modelEditorState.modifyMode(False)",
                $"!modelEditorState.enableModifyMode({(disableModelEditor ? "False" : "True")})",
                "!!edgcntrl.state.pick.applyToViews(!!edgcntrl.state.prompt())"
            );
        }

        /// <summary>
        /// Returns whether the shared command is checked after the toggle. The element's string
        /// form is interpolated directly into the PML that builds the selection.
        /// </summary>
        private bool BeginEditNode()
        {
            if (Active)
                throw new InvalidOperationException("already active");

            // Raised before the usability check, so a handler can still assign WatchedElement
            // here.
            BeforeActivate?.Invoke(this, EventArgs.Empty);
            
            if (!WatchedElement.IsUsable())
                throw new InvalidOperationException("Need a BOX or similar element to edit");

            IElement pNodeOrJoint = WatchedSelectionElement;;
            // The element is made current before it is added to the PML selection.
            Base.Addin.Elements.Current.Element = pNodeOrJoint;
            PmlCommands.RunBatch(
                $"!sel = object Selection()",
                $"!sel.add( {pNodeOrJoint} )",
                $"!sel.setCurrent()",

                $"!modelEditorState = object State()",
                $"!modelEditorState.enableModifyMode(True)"
            );
            
            // Unchecking first makes the following check a real change, even if the command was
            // already checked.
            ModelEditorCommand.Checked = false;
            ModelEditorCommand.Checked = true;
            return ModelEditorCommand.Checked;
        }

        #region Component Dispose Code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Goes through the Active setter, so a component that is editing ends the edit and
                // unsubscribes before its container is disposed.
                Active = false;
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        
        #endregion
    
        /// <summary>
        /// Adapts the PML gadget's StateButtonTool to the Command interface. If the gadget is not
        /// found, Checked always reads false and writes are ignored, so BeginEditNode returns
        /// false.
        /// </summary>
        private class LegacyButtonCommand : Command
        {
            readonly StateButtonTool ButtonTool;
         
            public LegacyButtonCommand()
            {
                // The GadgetEvents object is disposed right after the lookup; only the button tool
                // reference is kept.
                using (var events = new GadgetEvents())
                    if (events.SetGadget("!!appDesMain.coreModifyButton"))
                        ButtonTool = events.ButtonTool as StateButtonTool;
            }
 
            public override bool Checked
            {
                get
                {
                    return ButtonTool?.Checked ?? false;
                }
                set
                {
                    if (ButtonTool != null)
                        ButtonTool.Checked = value;
                }
            }
        }
    }
}
