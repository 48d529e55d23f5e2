/*
 * Designer half of the naming panel. It stacks the three naming editors on the left at 137-pixel
 * steps and puts a remarks group on the right with the help label and two preset buttons. The
 * label's resource text is replaced at runtime by RefreshControl, and the button captions are
 * replaced by the constructor.
 */
namespace Dravarix.Core.Arrangement.Naming
{
    partial class CoreNamerControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here, and base.Dispose disposes the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoreNamerControl));
            this.RemarksBox = new System.Windows.Forms.GroupBox();
            this.LoadExample2 = new System.Windows.Forms.Button();
            this.LoadExample1 = new System.Windows.Forms.Button();
            this.Remarks = new System.Windows.Forms.Label();
            this.SubAttaNaming = new Dravarix.Core.Arrangement.Naming.CoreElementNamerControl();
            this.MainAttaNaming = new Dravarix.Core.Arrangement.Naming.CoreElementNamerControl();
            this.SupportNaming = new Dravarix.Core.Arrangement.Naming.CoreElementNamerControl();
            this.RemarksBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // RemarksBox
            // 
            this.RemarksBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RemarksBox.Controls.Add(this.LoadExample2);
            this.RemarksBox.Controls.Add(this.LoadExample1);
            this.RemarksBox.Controls.Add(this.Remarks);
            this.RemarksBox.Location = new System.Drawing.Point(270, 6);
            this.RemarksBox.Name = "RemarksBox";
            this.RemarksBox.Size = new System.Drawing.Size(350, 399);
            this.RemarksBox.TabIndex = 3;
            this.RemarksBox.TabStop = false;
            this.RemarksBox.Text = "Remarks";
            // 
            // LoadExample2
            // 
            this.LoadExample2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LoadExample2.Location = new System.Drawing.Point(6, 353);
            this.LoadExample2.Name = "LoadExample2";
            this.LoadExample2.Size = new System.Drawing.Size(338, 40);
            this.LoadExample2.TabIndex = 2;
            this.LoadExample2.Text = "Load Example 2";
            this.LoadExample2.UseVisualStyleBackColor = true;
            this.LoadExample2.Click += new System.EventHandler(this.LoadExample2_Click);
            // 
            // LoadExample1
            // 
            this.LoadExample1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LoadExample1.Location = new System.Drawing.Point(6, 307);
            this.LoadExample1.Name = "LoadExample1";
            this.LoadExample1.Size = new System.Drawing.Size(338, 40);
            this.LoadExample1.TabIndex = 1;
            this.LoadExample1.Text = "Load Example 1";
            this.LoadExample1.UseVisualStyleBackColor = true;
            this.LoadExample1.Click += new System.EventHandler(this.LoadExample1_Click);
            // 
            // Remarks
            // 
            this.Remarks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Remarks.Location = new System.Drawing.Point(6, 24);
            this.Remarks.Name = "Remarks";
            this.Remarks.Size = new System.Drawing.Size(338, 258);
            this.Remarks.TabIndex = 0;
            this.Remarks.Text = resources.GetString("Remarks.Text");
            // 
            // SubAttaNaming
            // 
            this.SubAttaNaming.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SubAttaNaming.Blocked = false;
            this.SubAttaNaming.Location = new System.Drawing.Point(3, 277);
            this.SubAttaNaming.Name = "SubAttaNaming";
            this.SubAttaNaming.Size = new System.Drawing.Size(261, 131);
            this.SubAttaNaming.TabIndex = 2;
            // 
            // MainAttaNaming
            // 
            this.MainAttaNaming.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainAttaNaming.Blocked = false;
            this.MainAttaNaming.Location = new System.Drawing.Point(3, 140);
            this.MainAttaNaming.Name = "MainAttaNaming";
            this.MainAttaNaming.Size = new System.Drawing.Size(261, 131);
            this.MainAttaNaming.TabIndex = 1;
            // 
            // SupportNaming
            // 
            this.SupportNaming.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SupportNaming.Blocked = false;
            this.SupportNaming.Location = new System.Drawing.Point(3, 3);
            this.SupportNaming.Name = "SupportNaming";
            this.SupportNaming.Size = new System.Drawing.Size(261, 131);
            this.SupportNaming.TabIndex = 0;
            // 
            // CoreNamerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SubAttaNaming);
            this.Controls.Add(this.MainAttaNaming);
            this.Controls.Add(this.SupportNaming);
            this.Controls.Add(this.RemarksBox);
            this.Name = "CoreNamerControl";
            this.Size = new System.Drawing.Size(623, 411);
            this.RemarksBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox RemarksBox;
        /// <summary>
        /// These three editors are bound to their namers by the constructor in the other half of
        /// this class.
        /// </summary>
        private CoreElementNamerControl SupportNaming;
        private CoreElementNamerControl MainAttaNaming;
        private CoreElementNamerControl SubAttaNaming;
        private System.Windows.Forms.Label Remarks;
        private System.Windows.Forms.Button LoadExample1;
        private System.Windows.Forms.Button LoadExample2;
    }
}
