namespace Dravarix.Base.Catalog.Structure.UserInterface
{
    partial class AvailableProfilesControl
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.HShape = new System.Windows.Forms.CheckBox();
            this.ShapeBox = new System.Windows.Forms.GroupBox();
            this.BoxShape = new System.Windows.Forms.CheckBox();
            this.TShape = new System.Windows.Forms.CheckBox();
            this.CShape = new System.Windows.Forms.CheckBox();
            this.LShape = new System.Windows.Forms.CheckBox();
            this.Profiles = new Dravarix.Base.Tools.WindowsForms.TreeHierarchyControl();
            this.Wall = new System.Windows.Forms.CheckBox();
            this.ShapeBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // HShape
            // 
            this.HShape.Location = new System.Drawing.Point(6, 42);
            this.HShape.Name = "HShape";
            this.HShape.Size = new System.Drawing.Size(84, 17);
            this.HShape.TabIndex = 0;
            this.HShape.Text = "H – Beam";
            this.HShape.UseVisualStyleBackColor = true;
            // 
            // ShapeBox
            // 
            this.ShapeBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ShapeBox.Controls.Add(this.Wall);
            this.ShapeBox.Controls.Add(this.BoxShape);
            this.ShapeBox.Controls.Add(this.TShape);
            this.ShapeBox.Controls.Add(this.CShape);
            this.ShapeBox.Controls.Add(this.LShape);
            this.ShapeBox.Controls.Add(this.HShape);
            this.ShapeBox.Location = new System.Drawing.Point(1, 0);
            this.ShapeBox.Name = "ShapeBox";
            this.ShapeBox.Size = new System.Drawing.Size(277, 69);
            this.ShapeBox.TabIndex = 1;
            this.ShapeBox.TabStop = false;
            this.ShapeBox.Text = "Occuring Shapes";
            // 
            // BoxShape
            // 
            this.BoxShape.Location = new System.Drawing.Point(186, 42);
            this.BoxShape.Name = "BoxShape";
            this.BoxShape.Size = new System.Drawing.Size(84, 17);
            this.BoxShape.TabIndex = 4;
            this.BoxShape.Text = "☐ – Box";
            this.BoxShape.UseVisualStyleBackColor = true;
            // 
            // TShape
            // 
            this.TShape.Location = new System.Drawing.Point(96, 42);
            this.TShape.Name = "TShape";
            this.TShape.Size = new System.Drawing.Size(84, 17);
            this.TShape.TabIndex = 3;
            this.TShape.Text = "T-Shaped";
            this.TShape.UseVisualStyleBackColor = true;
            // 
            // CShape
            // 
            this.CShape.Location = new System.Drawing.Point(186, 19);
            this.CShape.Name = "CShape";
            this.CShape.Size = new System.Drawing.Size(84, 17);
            this.CShape.TabIndex = 2;
            this.CShape.Text = "C – Channel";
            this.CShape.UseVisualStyleBackColor = true;
            // 
            // LShape
            // 
            this.LShape.Location = new System.Drawing.Point(96, 19);
            this.LShape.Name = "LShape";
            this.LShape.Size = new System.Drawing.Size(84, 17);
            this.LShape.TabIndex = 1;
            this.LShape.Text = "L – Angle";
            this.LShape.UseVisualStyleBackColor = true;
            // 
            // Profiles
            // 
            this.Profiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Profiles.Blocked = false;
            this.Profiles.Location = new System.Drawing.Point(1, 75);
            this.Profiles.Name = "Profiles";
            this.Profiles.Size = new System.Drawing.Size(277, 375);
            this.Profiles.TabIndex = 2;
            // 
            // Wall
            // 
            this.Wall.Location = new System.Drawing.Point(6, 19);
            this.Wall.Name = "Wall";
            this.Wall.Size = new System.Drawing.Size(84, 17);
            this.Wall.TabIndex = 5;
            this.Wall.Text = "Wall";
            this.Wall.UseVisualStyleBackColor = true;
            // 
            // AvailableProfilesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Profiles);
            this.Controls.Add(this.ShapeBox);
            this.Name = "AvailableProfilesControl";
            this.Size = new System.Drawing.Size(280, 450);
            this.ShapeBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.CheckBox HShape;
        private System.Windows.Forms.GroupBox ShapeBox;
        private System.Windows.Forms.CheckBox TShape;
        private System.Windows.Forms.CheckBox CShape;
        private System.Windows.Forms.CheckBox LShape;
        private System.Windows.Forms.CheckBox BoxShape;
        private Tools.WindowsForms.TreeHierarchyControl Profiles;
        private System.Windows.Forms.CheckBox Wall;
    }
}
