namespace Dravarix.Core.Listing.CustomColumn
{
    partial class CustomColumnSettingsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox ColumnsBox;
        private System.Windows.Forms.Label RemarksLabel;
        private System.Windows.Forms.TextBox Column8;
        private System.Windows.Forms.Label Column8Label;
        private System.Windows.Forms.TextBox Column7;
        private System.Windows.Forms.Label Column7Label;
        private System.Windows.Forms.TextBox Column6;
        private System.Windows.Forms.Label Column6Label;
        private System.Windows.Forms.TextBox Column5;
        private System.Windows.Forms.Label Column5Label;
        private System.Windows.Forms.TextBox Column4;
        private System.Windows.Forms.Label Column4Label;
        private System.Windows.Forms.TextBox Column3;
        private System.Windows.Forms.Label Column3Label;
        private System.Windows.Forms.TextBox Column2;
        private System.Windows.Forms.Label Column2Label;
        private System.Windows.Forms.TextBox Column1;
        private System.Windows.Forms.Label Column1Label;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomColumnSettingsControl));
            this.ColumnsBox = new System.Windows.Forms.GroupBox();
            this.Column8 = new System.Windows.Forms.TextBox();
            this.Column8Label = new System.Windows.Forms.Label();
            this.Column7 = new System.Windows.Forms.TextBox();
            this.Column7Label = new System.Windows.Forms.Label();
            this.Column6 = new System.Windows.Forms.TextBox();
            this.Column6Label = new System.Windows.Forms.Label();
            this.Column5 = new System.Windows.Forms.TextBox();
            this.Column5Label = new System.Windows.Forms.Label();
            this.Column4 = new System.Windows.Forms.TextBox();
            this.Column4Label = new System.Windows.Forms.Label();
            this.Column3 = new System.Windows.Forms.TextBox();
            this.Column3Label = new System.Windows.Forms.Label();
            this.Column2 = new System.Windows.Forms.TextBox();
            this.Column2Label = new System.Windows.Forms.Label();
            this.Column1 = new System.Windows.Forms.TextBox();
            this.Column1Label = new System.Windows.Forms.Label();
            this.RemarksLabel = new System.Windows.Forms.Label();
            this.ColumnsBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ColumnsBox
            // 
            this.ColumnsBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ColumnsBox.Controls.Add(this.Column8);
            this.ColumnsBox.Controls.Add(this.Column8Label);
            this.ColumnsBox.Controls.Add(this.Column7);
            this.ColumnsBox.Controls.Add(this.Column7Label);
            this.ColumnsBox.Controls.Add(this.Column6);
            this.ColumnsBox.Controls.Add(this.Column6Label);
            this.ColumnsBox.Controls.Add(this.Column5);
            this.ColumnsBox.Controls.Add(this.Column5Label);
            this.ColumnsBox.Controls.Add(this.Column4);
            this.ColumnsBox.Controls.Add(this.Column4Label);
            this.ColumnsBox.Controls.Add(this.Column3);
            this.ColumnsBox.Controls.Add(this.Column3Label);
            this.ColumnsBox.Controls.Add(this.Column2);
            this.ColumnsBox.Controls.Add(this.Column2Label);
            this.ColumnsBox.Controls.Add(this.Column1);
            this.ColumnsBox.Controls.Add(this.Column1Label);
            this.ColumnsBox.Controls.Add(this.RemarksLabel);
            this.ColumnsBox.Location = new System.Drawing.Point(3, 3);
            this.ColumnsBox.Name = "ColumnsBox";
            this.ColumnsBox.Size = new System.Drawing.Size(487, 333);
            this.ColumnsBox.TabIndex = 0;
            this.ColumnsBox.TabStop = false;
            this.ColumnsBox.Text = "User Defined MTO Columns";
            // 
            // Column8
            // 
            this.Column8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Column8.Location = new System.Drawing.Point(69, 201);
            this.Column8.Name = "Column8";
            this.Column8.Size = new System.Drawing.Size(412, 20);
            this.Column8.TabIndex = 15;
            this.Column8.TextChanged += new System.EventHandler(this.Column_TextChanged);
            // 
            // Column8Label
            // 
            this.Column8Label.AutoSize = true;
            this.Column8Label.Location = new System.Drawing.Point(6, 204);
            this.Column8Label.Name = "Column8Label";
            this.Column8Label.Size = new System.Drawing.Size(51, 13);
            this.Column8Label.TabIndex = 14;
            this.Column8Label.Text = "Column 8";
            // 
            // Column7
            // 
            this.Column7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Column7.Location = new System.Drawing.Point(69, 175);
            this.Column7.Name = "Column7";
            this.Column7.Size = new System.Drawing.Size(412, 20);
            this.Column7.TabIndex = 13;
            this.Column7.TextChanged += new System.EventHandler(this.Column_TextChanged);
            // 
            // Column7Label
            // 
            this.Column7Label.AutoSize = true;
            this.Column7Label.Location = new System.Drawing.Point(6, 178);
            this.Column7Label.Name = "Column7Label";
            this.Column7Label.Size = new System.Drawing.Size(51, 13);
            this.Column7Label.TabIndex = 12;
            this.Column7Label.Text = "Column 7";
            // 
            // Column6
            // 
            this.Column6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Column6.Location = new System.Drawing.Point(69, 149);
            this.Column6.Name = "Column6";
            this.Column6.Size = new System.Drawing.Size(412, 20);
            this.Column6.TabIndex = 11;
            this.Column6.TextChanged += new System.EventHandler(this.Column_TextChanged);
            // 
            // Column6Label
            // 
            this.Column6Label.AutoSize = true;
            this.Column6Label.Location = new System.Drawing.Point(6, 152);
            this.Column6Label.Name = "Column6Label";
            this.Column6Label.Size = new System.Drawing.Size(51, 13);
            this.Column6Label.TabIndex = 10;
            this.Column6Label.Text = "Column 6";
            // 
            // Column5
            // 
            this.Column5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Column5.Location = new System.Drawing.Point(69, 123);
            this.Column5.Name = "Column5";
            this.Column5.Size = new System.Drawing.Size(412, 20);
            this.Column5.TabIndex = 9;
            this.Column5.TextChanged += new System.EventHandler(this.Column_TextChanged);
            // 
            // Column5Label
            // 
            this.Column5Label.AutoSize = true;
            this.Column5Label.Location = new System.Drawing.Point(6, 126);
            this.Column5Label.Name = "Column5Label";
            this.Column5Label.Size = new System.Drawing.Size(51, 13);
            this.Column5Label.TabIndex = 8;
            this.Column5Label.Text = "Column 5";
            // 
            // Column4
            // 
            this.Column4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Column4.Location = new System.Drawing.Point(69, 97);
            this.Column4.Name = "Column4";
            this.Column4.Size = new System.Drawing.Size(412, 20);
            this.Column4.TabIndex = 7;
            this.Column4.TextChanged += new System.EventHandler(this.Column_TextChanged);
            // 
            // Column4Label
            // 
            this.Column4Label.AutoSize = true;
            this.Column4Label.Location = new System.Drawing.Point(6, 100);
            this.Column4Label.Name = "Column4Label";
            this.Column4Label.Size = new System.Drawing.Size(51, 13);
            this.Column4Label.TabIndex = 6;
            this.Column4Label.Text = "Column 4";
            // 
            // Column3
            // 
            this.Column3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Column3.Location = new System.Drawing.Point(69, 71);
            this.Column3.Name = "Column3";
            this.Column3.Size = new System.Drawing.Size(412, 20);
            this.Column3.TabIndex = 5;
            this.Column3.TextChanged += new System.EventHandler(this.Column_TextChanged);
            // 
            // Column3Label
            // 
            this.Column3Label.AutoSize = true;
            this.Column3Label.Location = new System.Drawing.Point(6, 74);
            this.Column3Label.Name = "Column3Label";
            this.Column3Label.Size = new System.Drawing.Size(51, 13);
            this.Column3Label.TabIndex = 4;
            this.Column3Label.Text = "Column 3";
            // 
            // Column2
            // 
            this.Column2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Column2.Location = new System.Drawing.Point(69, 45);
            this.Column2.Name = "Column2";
            this.Column2.Size = new System.Drawing.Size(412, 20);
            this.Column2.TabIndex = 3;
            this.Column2.TextChanged += new System.EventHandler(this.Column_TextChanged);
            // 
            // Column2Label
            // 
            this.Column2Label.AutoSize = true;
            this.Column2Label.Location = new System.Drawing.Point(6, 48);
            this.Column2Label.Name = "Column2Label";
            this.Column2Label.Size = new System.Drawing.Size(51, 13);
            this.Column2Label.TabIndex = 2;
            this.Column2Label.Text = "Column 2";
            // 
            // Column1
            // 
            this.Column1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Column1.Location = new System.Drawing.Point(69, 19);
            this.Column1.Name = "Column1";
            this.Column1.Size = new System.Drawing.Size(412, 20);
            this.Column1.TabIndex = 1;
            this.Column1.TextChanged += new System.EventHandler(this.Column_TextChanged);
            // 
            // Column1Label
            // 
            this.Column1Label.AutoSize = true;
            this.Column1Label.Location = new System.Drawing.Point(6, 22);
            this.Column1Label.Name = "Column1Label";
            this.Column1Label.Size = new System.Drawing.Size(51, 13);
            this.Column1Label.TabIndex = 0;
            this.Column1Label.Text = "Column 1";
            // 
            // RemarksLabel
            // 
            this.RemarksLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RemarksLabel.Location = new System.Drawing.Point(6, 233);
            this.RemarksLabel.Name = "RemarksLabel";
            this.RemarksLabel.Size = new System.Drawing.Size(475, 223);
            this.RemarksLabel.TabIndex = 16;
            this.RemarksLabel.Text = resources.GetString("RemarksLabel.Text");
            // 
            // CustomColumnSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ColumnsBox);
            this.Name = "CustomColumnSettingsControl";
            this.Size = new System.Drawing.Size(493, 339);
            this.ColumnsBox.ResumeLayout(false);
            this.ColumnsBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
