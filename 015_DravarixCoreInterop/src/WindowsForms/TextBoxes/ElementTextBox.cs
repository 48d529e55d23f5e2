/*
 * Keeps a text box in step with a private config object that holds the chosen element, the last
 * valid element, the text to show and an optional collector that decides which elements are valid.
 * Typing, focus loss, drops, the linked button and the refresh methods all write into the config
 * first. Refresh then copies the config's text back into the box and colours the background by
 * validity. TextChangeConfirmed is raised on Return, on a drop, from the button or
 * SetProgramatically, and when focus loss resolves to a different element. The current-element
 * event is subscribed on construction and removed in Dispose, so the linked button's enabled state
 * follows the current element.
 */
namespace Dravarix.Core.Interop.WindowsForms.TextBoxes
{
  using Dravarix.Base.Addin.UserInterface;
  using AddinConfiguration = Dravarix.Base.Addin.AddinConfiguration;
  using AddinElement = Dravarix.Base.Addin.Elements.AddinElementExtensions;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using Aveva.Core.Database;
  using Dravarix.Base.Catalog.Elements;
  using Dravarix.Base.Addin.Elements;
  using CurrentElementEventArgs = Dravarix.Base.Addin.Elements.CurrentElementEventArgs;
  using Dravarix.Core.Elements;
  using Dravarix.Core.Exceptions;
  using Dravarix.Core.Filters;
  using Dravarix.Core.Interop.Design;
  using Dravarix.Core.Naming;
  using Dravarix.Core.PmlNet;

  /// <summary>
  /// A text box with validation as well as drag and drop and interaction with the current element.
  /// </summary>
  public class ElementTextBox : TextBox, IPmlControl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;
    private ToolStripMenuItem SelectMenuItem;
    private ToolStripMenuItem ApplyAutoNaming;
    private ContextMenuStrip ContextMenu;

    /// <summary>
    /// The box's Text is only overwritten from this object, in RefreshControl.
    /// </summary>
    private ElementTextBoxConfig Config { get; } = new ElementTextBoxConfig();
    /// <summary>
    /// Null whenever the entry does not resolve to a valid element, so callers must check before
    /// use.
    /// </summary>
    public IAddinElement SelectedElement => this.Config.ElementOrNull;

    public event EventHandler TextChangeConfirmed;

    /// <summary>
    /// Refresh sets this for its own duration, so any Refresh reached while it runs returns early;
    /// callers can also set it to suppress refreshes.
    /// </summary>
    public bool Blocked { get; set; } = false;

    /// <summary>
    /// Initializes a new instance of the <see cref="ElementTextBox"/> class.
    /// </summary>
    public ElementTextBox()
    {
      // In the designer neither the menu nor the current-element subscription is set up.
      if (this.InDesignMode())
      {
        return;
      }

      this.InitializeComponent();
      this.AllowDrop = true;
      this.CausesValidation = false;
      // Failures reaching the current element are warned about and ignored, so the control still
      // constructs.
      ExceptionHandling.WarnAndIgnoreException(() =>
      {
        Base.Addin.Elements.Current.ElementChanged += this.OnCurrentElementChanged;
        // No button is linked yet, so this returns at once; LinkCeButton repeats the call once a
        // button exists.
        this.OnCurrentElementChanged(null, CurrentElementEventArgs.Default);

        // Passing null leaves the config untouched, so this only runs a first Refresh with empty
        // text.
        this.RefreshWithElement(null);
      });
    }

    /// <summary>
    /// Without a collector every usable element is valid and no suggestions are loaded.
    /// </summary>
    public void SetCollector(IElementCollector collector) => this.Config.Collector = collector;

    /// <summary>
    /// Rebuilds the suggestion list from the collector's names each time the box is entered.
    /// </summary>
    private void UpdateLookup()
    {
      if (this.Config.Collector == null)
      {
        return;
      }

      ExceptionHandling.WarnAndIgnoreException(() =>
      {
        var collection = new AutoCompleteStringCollection();
        foreach (var name in this.Config.Collector.GetElementNames())
        {
          collection.Add(name);
        }

        try
        {
          // Any OnEnter raised while the source is replaced returns early because of this flag,
          // and finally clears it even if the assignment throws.
          this.Entering = true;
          this.AutoCompleteCustomSource = collection;
        }
        finally
        {
          this.Entering = false;
        }
      });
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      ExceptionHandling.WarnAndIgnoreException(() =>
      {
        // Removes the handler added in the constructor so the event stops calling into this
        // control.
        Base.Addin.Elements.Current.ElementChanged -= this.OnCurrentElementChanged;
      });

      if (disposing)
      {
        this.components?.Dispose();
      }

      base.Dispose(disposing);
    }

    private void OnCurrentElementChanged(object sender, CurrentElementEventArgs e)
    {
      ExceptionHandling.WarnAndIgnoreException(() =>
      {
        if (this.CeButton == null)
        {
          return;
        }

        // Enabled only when the current element, or one of its owners, passes the filter; with no
        // collector any usable element does.
        this.CeButton.Enabled = this.Config.IsValidOrHasValidOwner(PmlNet.Current.Element, out _);
      });
    }

    public override void Refresh()
    {
      if (this.InDesignMode() || this.Blocked)
      {
        return;
      }

      this.Blocked = true;
      this.SuspendLayout();
      this.RefreshControl();
      this.ResumeLayout();
      this.Blocked = false;
      base.Refresh();
    }

    public void RefreshControl()
    {
      // Assigns only when different, so an unchanged entry does not raise TextChanged or reset the
      // caret.
      if (!this.Config.CurrentText.Equals(this.Text))
      {
        this.Text = this.Config.CurrentText;
      }

      if (this.Config.IsValid())
      {
        this.BackColor = SystemColors.Window;
      }
      else
      {
        // Invalid and enabled: pale goldenrod while the user is still typing, light salmon once
        // the text is committed by Return or focus loss; a disabled box stays plain.
        this.BackColor = this.Enabled
          ? this.Config.Changing ? Color.PaleGoldenrod : Color.LightSalmon
          : SystemColors.Window;
      }
    }

    public void RefreshWithElement(IAddinElement element)
    {
      // An unusable element is ignored here and the previous selection is kept;
      // RefreshWithElementOrClear clears it instead.
      if (AddinElement.IsUsable(element))
      {
        this.Config.SetElement(element);
      }

      this.Refresh();
    }

    public void RefreshWithElementOrClear(IAddinElement element)
    {
      // SetElement blanks the text for an unusable element, so passing null clears the box.
      this.Config.SetElement(element);
      this.Refresh();
    }

    // This propert is not Blocked because we need to Set the LookUp as we Enter the Control even when
    // Refresh is not called - so no blocking should take place that could be caused by Refresh setting it to true
    // So we have to maintain an independent flag
    private bool Entering { get; set; }

    /// <summary>
    /// Reloading on every entry keeps the suggestions in line with the collector's current names.
    /// </summary>
    protected override void OnEnter(EventArgs e)
    {
      if (this.InDesignMode() || this.Entering)
      {
        return;
      }

      if (this.AutoCompleteSource == AutoCompleteSource.CustomSource)
      {
        this.UpdateLookup();
      }

      base.OnEnter(e);
    }

    /// <summary>
    /// Commits the typed text without the changing flag, so an invalid entry shows as light salmon
    /// on the next refresh.
    /// </summary>
    protected override void OnLostFocus(EventArgs e)
    {
      base.OnLostFocus(e);

      // If the text seems to match the element name then use that element
      var previousElementOrNull = this.Config.ElementOrNull;
      this.Config.SetText(this.Text);
      // Fires only when the resolved element changes: from none to some, or from one element to
      // another or to none. Example: the box held A and the user typed B and left, so the event
      // fires; retyping A fires nothing.
      if ((previousElementOrNull == null && this.Config.ElementOrNull != null) ||
          (previousElementOrNull != null && !previousElementOrNull.Equals(this.Config.ElementOrNull)))
      {
        this.TextChangeConfirmed?.Invoke(this, EventArgs.Empty);
      }
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      // Suppresses the beep before the key press reaches the control
      if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
      {
        e.SuppressKeyPress = true;
      }
      base.OnKeyDown(e);
    }

    protected override void OnKeyUp(KeyEventArgs e)
    {
      base.OnKeyUp(e);

      ExceptionHandling.WarnAndIgnoreException(() =>
      {
        switch (e.KeyCode)
        {
          // Return always confirms, even when the text resolves to no element.
          case Keys.Return:
            e.Handled = true;
            e.SuppressKeyPress = true;
            this.Config.SetText(this.Text);
            this.TextChangeConfirmed?.Invoke(this, EventArgs.Empty);
            break;
          case Keys.Escape:
            e.Handled = true;
            e.SuppressKeyPress = true;
            var previousElementOrNull = this.Config.ElementOrNull;
            // Restores the last valid element and its caption, dropping the typed text.
            this.Config.Reset();
            this.Refresh();
            var isNewElement = !Equals(previousElementOrNull, this.Config.ElementOrNull);
            if (isNewElement)
            {
              // Fires only when the reset changed the resolved element.
              this.TextChangeConfirmed?.Invoke(this, EventArgs.Empty);
            }
            break;
          default:
            // Every other key resolves the text as it stands, flagged as still changing, which
            // selects the goldenrod colour.
            this.Config.SetText(this.Text, true);
            var isChangedValidElement = !(this.Config.ElementOrNull?.Equals(this.Config.LastValidElementOrNull) ?? true);
            if (this.Config.IsValid() & isChangedValidElement)
            {
              this.TextChangeConfirmed?.Invoke(this, EventArgs.Empty);
            }
            else
            {
              // Rewrites the text from the config and recolours the box.
              this.Refresh();
            }
            break;
        }
      });
    }

    /// <summary>
    /// Shows the copy cursor only when the drag carries an element that is valid or has a valid
    /// owner; masking with AllowedEffect gives None when the source does not permit copying.
    /// </summary>
    protected override void OnDragEnter(DragEventArgs drgevent)
    {
      ExceptionHandling.WarnAndIgnoreException(() =>
      {
        if (this.TryGetValidDraggedElement(drgevent.Data, out _))
        {
          drgevent.Effect = DragDropEffects.Copy & drgevent.AllowedEffect;
        }
      });
      base.OnDragEnter(drgevent);
    }

    protected override void OnDragDrop(DragEventArgs drgevent)
    {
      base.OnDragDrop(drgevent);

      ExceptionHandling.WarnAndIgnoreException(() =>
      {
        // The data is read again on drop because the effect alone does not carry the element.
        if ((drgevent.Effect & DragDropEffects.Copy) != 0 && this.TryGetValidDraggedElement(drgevent.Data, out var element))
        {
          this.Config.SetElement(element);
          this.TextChangeConfirmed?.Invoke(this, EventArgs.Empty);
        }
      });
    }

    /// <summary>
    /// Reads the "Elements" format, converts each database element, and takes the first that is
    /// valid or has a valid owner; that owner may be returned in place of the dragged element.
    /// </summary>
    private bool TryGetValidDraggedElement(IDataObject data, out IElement element)
    {
      element = null;
      if (!data.GetDataPresent("Elements"))
      {
        return false;
      }

      if (data.GetData("Elements") is IEnumerable queryResult)
      {
        foreach (var candidate in queryResult.OfType<DbElement>().Select(AvevaElementFactory.GetOrNull))
        {
          if (this.Config.IsValidOrHasValidOwner(candidate, out var validElement))
          {
            element = validElement;
            return true;
          }
        }
      }

      return false;
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.SelectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.ContextMenu.SuspendLayout();
      this.SuspendLayout();
      //
      // SelectMenuItem
      //
      this.SelectMenuItem.Name = "SelectMenuItem";
      this.SelectMenuItem.Size = new System.Drawing.Size(105, 22);
      this.SelectMenuItem.Text = "Select";
      this.SelectMenuItem.Click += this.SelectMenuItem_Click;
      //
      // contextMenu
      //
      this.ContextMenu.Items.AddRange(new ToolStripItem[] { this.SelectMenuItem });
      this.ContextMenu.Name = "ContextMenu";
      this.ContextMenu.RenderMode = ToolStripRenderMode.System;
      this.ContextMenu.Size = new System.Drawing.Size(106, 26);
      this.ContextMenu.Opening += this.ContextMenu_Opening;
      this.ContextMenu.ResumeLayout(false);
      this.ResumeLayout(false);

      //
      // TextBox
      //
      this.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
      this.AutoCompleteSource = AutoCompleteSource.CustomSource;

      this.ContextMenuStrip = this.ContextMenu;
    }

    private void SelectMenuItem_Click(object sender, EventArgs e)
    {
      ExceptionHandling.WarnAndIgnoreException(() =>
      {
        // Only a usable element of type IElement is made current.
        if (AddinElement.IsUsableAs<IElement>(this.SelectedElement, out var element))
        {
          PmlNet.Current.Element = element;
        }
      });
    }

    #endregion

    /// <summary>
    /// Adds the menu item and installs the default naming action; assigning AutoName afterwards
    /// replaces that action.
    /// </summary>
    public void AddAutoNamingInContextMenu()
    {
      this.ApplyAutoNaming = new ToolStripMenuItem
      {
        Name = "AutoNaming",
        Size = new Size(105, 22),
        Text = "Apply Autonaming",
      };
      this.ApplyAutoNaming.Click += this.ApplyAutoNamingClick;

      this.ContextMenu.Items.Add(this.ApplyAutoNaming);

      this.AutoName = this.DefaultAutoName;
    }

    private void ContextMenu_Opening(object sender, CancelEventArgs e)
    {
      ExceptionHandling.WarnAndIgnoreException(() =>
      {
        // Select is greyed out when no usable element is chosen.
        this.SelectMenuItem.Enabled = AddinElement.IsUsable(this.SelectedElement);
      });
    }

    private void ApplyAutoNamingClick(object sender, EventArgs e)
    {
      // Runs whichever action AutoName holds at click time.
      this.ExecuteAndRefresh(() => this.actualAutoName.Invoke());
    }

    /// <summary>
    /// Names the chosen element and redraws the main view only when naming succeeded.
    /// </summary>
    private void DefaultAutoName()
    {
      if (AddinElement.IsUsableAs<IElement>(this.SelectedElement, out var element))
      {
        if (AutoNaming.TryName(element, false, false))
        {
          AddinConfiguration.MainView?.Refresh();
        }
      }
    }

    private Action actualAutoName;
    public Action AutoName
    {
      get => this.actualAutoName;
      set => this.actualAutoName = value;
    }

    private Button CeButton { get; set; }

    /// <summary>
    /// Null leaves any existing link unchanged; the current element is checked at once so the
    /// button starts in the right enabled state.
    /// </summary>
    public void LinkCeButton(Button button)
    {
      if (button == null)
      {
        return;
      }

      this.CeButton = button;
      this.CeButton.Click += this.CeButton_Click;
      this.OnCurrentElementChanged(null, CurrentElementEventArgs.Default);
    }

    private void CeButton_Click(object sender, EventArgs e)
    {
      // Uses the same path as SetProgramatically, so a current element that fails the filter may
      // be replaced by a valid owner.
      this.SetProgramatically(PmlNet.Current.Element);
    }

    /// <summary>
    /// An element with no valid self or owner is ignored: the text is unchanged and no event is
    /// raised.
    /// </summary>
    public void SetProgramatically(IElement element)
    {
      if (this.Config.IsValidOrHasValidOwner(element, out var validElement))
      {
        this.Config.SetElement(validElement);
        this.TextChangeConfirmed?.Invoke(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// ElementOrNull is either null or a valid element, and whenever it is set to a valid element
    /// LastValidElementOrNull is set to the same one.
    /// </summary>
    private class ElementTextBoxConfig
    {
      /// <summary>
      /// Gets or sets the <see cref="IElementCollector"/> to filter entries against.
      /// </summary>
      public IElementCollector Collector { get; set; }

      /// <summary>
      /// Gets the current valid <see cref="IElement"/> in this entry.
      /// </summary>
      public IAddinElement ElementOrNull { get; private set; }

      /// <summary>
      /// Gets or sets the previous valid <see cref="IElement"/> in this entry.
      /// </summary>
      /// <remarks>
      /// This is used to reset a text change resulting in an invalid element.
      /// </remarks>
      public IAddinElement LastValidElementOrNull { get; set; }

      /// <summary>
      /// True only after SetText with changing set, which OnKeyUp does for ordinary keys; it drives
      /// the goldenrod colour.
      /// </summary>
      public bool Changing { get; private set; } = false;

      /// <summary>
      /// The text the box should show; starts empty so the first comparison in RefreshControl has a
      /// value.
      /// </summary>
      public string CurrentText { get; private set; } = "";

      public void Reset()
      {
        // The last valid element may no longer pass the filter, for example after SetCollector, so
        // it is checked again before being restored.
        if (!this.IsValid(this.LastValidElementOrNull))
        {
          this.LastValidElementOrNull = null;
        }

        this.ElementOrNull = this.LastValidElementOrNull;
        this.CurrentText = this.LastValidElementOrNull?.ElementIdentifier.Caption ?? "";
      }

      public void SetText(string text, bool changing = false)
      {
        this.Changing = changing;

        // The trimmed text is looked up as an element name; a valid hit replaces the shown text
        // with that element's full name on the next refresh.
        var element = ElementFactory.GetOrNull((text ?? "").Trim());
        if (this.IsValid(element))
        {
          this.LastValidElementOrNull = element;
          this.ElementOrNull = element;
          this.CurrentText = element.FullName;
        }
        else
        {
          this.ElementOrNull = null;
          // Invalid text is kept exactly as typed, untrimmed, so the user can keep editing it.
          this.CurrentText = text ?? "";
        }
      }

      /// <summary>
      /// Unusable candidates clear everything; usable ones that fail the filter show their caption
      /// while ElementOrNull stays null, so the box shows as invalid.
      /// </summary>
      public void SetElement(IAddinElement candidate)
      {
        if (!AddinElement.IsUsable(candidate))
        {
          this.ElementOrNull = null;
          this.CurrentText = "";
        }
        else if (this.IsValid(candidate))
        {
          this.LastValidElementOrNull = candidate;
          this.ElementOrNull = candidate;
          this.CurrentText = candidate.ElementIdentifier.Caption;
        }
        else
        {
          this.ElementOrNull = null;
          this.CurrentText = candidate?.ElementIdentifier.Caption ?? "";
        }
      }

      /// <summary>
      /// With no collector any usable element is its own valid element; otherwise the collector may
      /// return an owner instead.
      /// </summary>
      public bool IsValidOrHasValidOwner(IElement element, out IElement validElement)
      {
        if (!element.IsUsable())
        {
          validElement = null;
          return false;
        }

        if (this.Collector == null)
        {
          validElement = element;
          return true;
        }

        var isValid = this.Collector.IsValidOrHasValidOwner(element, out var validOwner);
        validElement = validOwner as IElement;
        return isValid;
      }

      public bool IsValid(IAddinElement element)
      {
        if (!AddinElement.IsUsable(element))
        {
          return false;
        }

        if (this.Collector == null)
        {
          return true;
        }

        return this.Collector.IsValid(element);
      }

      /// <summary>
      /// Applies the same rule as IsValid(element) to the current element.
      /// </summary>
      public bool IsValid()
      {
        if (!AddinElement.IsUsable(this.ElementOrNull))
        {
          return false;
        }

        if (this.Collector == null)
        {
          return true;
        }

        return this.Collector.IsValid(this.ElementOrNull);
      }
    }
  }
}
