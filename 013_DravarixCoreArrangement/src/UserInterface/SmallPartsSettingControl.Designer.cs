namespace Dravarix.Core.Arrangement.UserInterface
{
    partial class SmallPartsSettingControl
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
            this.TitleLabel = new System.Windows.Forms.Label();
            this.Add = new System.Windows.Forms.Button();
            this.Rank6 = new SmallPartSettingControl();
            this.Rank5 = new SmallPartSettingControl();
            this.Rank4 = new SmallPartSettingControl();
            this.Rank3 = new SmallPartSettingControl();
            this.Rank2 = new SmallPartSettingControl();
            this.Rank1 = new SmallPartSettingControl();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.AutoSize = true;
            this.TitleLabel.Location = new System.Drawing.Point(3, 0);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(35, 13);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "label1";
            // 
            // Add
            // 
            this.Add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Add.Location = new System.Drawing.Point(325, 76);
            this.Add.Name = "Add";
            this.Add.Size = new System.Drawing.Size(157, 28);
            this.Add.TabIndex = 9;
            this.Add.Text = "Add additional item";
            this.Add.UseVisualStyleBackColor = true;
            this.Add.Click += new System.EventHandler(this.Add_Click);
            // 
            // Rank6
            // 
            this.Rank6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Rank6.Blocked = false;
            this.Rank6.Location = new System.Drawing.Point(3, 316);
            this.Rank6.Name = "Rank6";
            this.Rank6.Size = new System.Drawing.Size(482, 54);
            this.Rank6.TabIndex = 6;
            // 
            // Rank5
            // 
            this.Rank5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Rank5.Blocked = false;
            this.Rank5.Location = new System.Drawing.Point(3, 256);
            this.Rank5.Name = "Rank5";
            this.Rank5.Size = new System.Drawing.Size(482, 54);
            this.Rank5.TabIndex = 5;
            // 
            // Rank4
            // 
            this.Rank4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Rank4.Blocked = false;
            this.Rank4.Location = new System.Drawing.Point(3, 196);
            this.Rank4.Name = "Rank4";
            this.Rank4.Size = new System.Drawing.Size(482, 54);
            this.Rank4.TabIndex = 4;
            // 
            // Rank3
            // 
            this.Rank3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Rank3.Blocked = false;
            this.Rank3.Location = new System.Drawing.Point(3, 136);
            this.Rank3.Name = "Rank3";
            this.Rank3.Size = new System.Drawing.Size(482, 54);
            this.Rank3.TabIndex = 3;
            // 
            // Rank2
            // 
            this.Rank2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Rank2.Blocked = false;
            this.Rank2.Location = new System.Drawing.Point(3, 76);
            this.Rank2.Name = "Rank2";
            this.Rank2.Size = new System.Drawing.Size(482, 54);
            this.Rank2.TabIndex = 2;
            // 
            // Rank1
            // 
            this.Rank1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Rank1.Blocked = false;
            this.Rank1.Location = new System.Drawing.Point(3, 16);
            this.Rank1.Name = "Rank1";
            this.Rank1.Size = new System.Drawing.Size(482, 54);
            this.Rank1.TabIndex = 1;
            // 
            // SmallPartsSettingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Add);
            this.Controls.Add(this.Rank6);
            this.Controls.Add(this.Rank5);
            this.Controls.Add(this.Rank4);
            this.Controls.Add(this.Rank3);
            this.Controls.Add(this.Rank2);
            this.Controls.Add(this.Rank1);
            this.Controls.Add(this.TitleLabel);
            this.Name = "SmallPartsSettingControl";
            this.Size = new System.Drawing.Size(488, 371);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label TitleLabel;
        private SmallPartSettingControl Rank1;
        private SmallPartSettingControl Rank2;
        private SmallPartSettingControl Rank4;
        private SmallPartSettingControl Rank3;
        private SmallPartSettingControl Rank6;
        private SmallPartSettingControl Rank5;
        private System.Windows.Forms.Button Add;
    }
}
