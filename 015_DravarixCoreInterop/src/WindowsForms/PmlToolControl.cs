using System;
using System.Windows.Forms;
using Dravarix.Base.Addin;
using ExceptionHandling = Dravarix.Core.Exceptions.ExceptionHandling;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Exceptions;

namespace Dravarix.Core.Interop.WindowsForms
{
    /// <summary>
    /// An AVEVA PML tool (Form) control.
    /// </summary>
    public class PmlToolControl : PmlUserControl
    {
        /// <summary>
        /// Tool name to be retrieved during configuration.
        /// </summary>
        public string ToolName { get; set; }

        private Button ApplyButton { get; set; }
        private Button CancelButton { get; set; }

        /// <summary>
        /// Initializes the default buttons of the form.
        /// </summary>
        protected void InitializeDefaultButtons(Button cancelButton, Button applyButton = null)
        {
            ApplyButton = applyButton;
            CancelButton = cancelButton;
            if (ParentForm != null)
            {
                ParentForm.AcceptButton = ApplyButton;
                ParentForm.CancelButton = CancelButton;
            }

            if (CancelButton != null)
            {
                CancelButton.Click += CancelButton_Click;
            }

            
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            ParentForm?.Close(); 
        }



        /// <summary>
        /// Hands the form's activation, closing and key events to the tool, as the handlers below expect.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!this.InDesignMode() && ParentForm != null)
            {
                ParentForm.Activated += OnFormActivated;
                ParentForm.FormClosed += OnFormClosed;
                ParentForm.KeyDown += OnFormKeyDown;
            }
        }

        /// <summary>
        /// Method to execute when the associated form is activated.
        /// </summary>
        public virtual void OnFormActivated(object sender, EventArgs e) { }

        /// <summary>
        /// Store tool configuration settings after closing the form.
        /// </summary>
        public virtual void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                if (AddinFeatures.StoringEnabled && this is IStorableTool sTool)
                {
                    sTool.GetToolConfig().Save();
                }
            });
        }

        /// <summary>
        /// Method to execute when the associated form is pressed down with a key.
        /// </summary>
        public virtual void OnFormKeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Logo creating function (custom function providing a navigation bar logo).
        /// </summary>
        public static Func<PictureBox> CreateLogoFunc { protected get; set; }

        /// <summary>
        /// Add the customer logo for the navigation bar to the tool and hide the prototype control.
        /// </summary>
        /// <param name="prototype">Picture box within the form to be replaced by a logo.</param>
        protected PictureBox AddLogo(PictureBox prototype)
        {
            if (CreateLogoFunc == null)
            {
                DravarixLog.Error("Expected function to set customer logo, but none set. Customer Logo will be missing.");
                return null;
            }

            prototype.Visible = false;

            var location = prototype.Location;
            location.Offset(prototype.Size.Width / 2, prototype.Size.Height / 2);

            //Create the nav bar logo picture box
            SuspendLayout();
            var logoPictureBox = CreateLogoFunc();
            logoPictureBox.Anchor = prototype.Anchor;
            location.Offset(-logoPictureBox.Size.Width / 2, -logoPictureBox.Size.Height / 2);
            logoPictureBox.Location = location;
            logoPictureBox.TabIndex = prototype.TabIndex;
            Controls.Add(logoPictureBox);
            logoPictureBox.BringToFront();
            ResumeLayout(false);
            PerformLayout();
            return logoPictureBox;
        }
    }
}
