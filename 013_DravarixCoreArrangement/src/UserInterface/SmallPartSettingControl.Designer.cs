using System.Drawing.Drawing2D;
using Dravarix.Base.Addin.UserInterface;

namespace Dravarix.Core.Arrangement.UserInterface
{
    partial class SmallPartSettingControl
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
            this.RankLabel = new System.Windows.Forms.Label();
            this.CaptionLabel = new System.Windows.Forms.Label();
            this.ItemLabel = new System.Windows.Forms.Label();
            this.Caption = new System.Windows.Forms.TextBox();
            this.AvailableParts = new System.Windows.Forms.ComboBox();
            this.MoveUp = new System.Windows.Forms.Button();
            this.MoveDown = new System.Windows.Forms.Button();
            this.Delete = new System.Windows.Forms.Button();
            this.MoveTo1 = new System.Windows.Forms.Button();
            this.ItemPic = new NicePictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.ItemPic)).BeginInit();
            this.SuspendLayout();
            // 
            // RankLabel
            // 
            this.RankLabel.AutoSize = true;
            this.RankLabel.Location = new System.Drawing.Point(3, 21);
            this.RankLabel.Name = "RankLabel";
            this.RankLabel.Size = new System.Drawing.Size(19, 13);
            this.RankLabel.TabIndex = 0;
            this.RankLabel.Text = "10";
            this.RankLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CaptionLabel
            // 
            this.CaptionLabel.AutoSize = true;
            this.CaptionLabel.Location = new System.Drawing.Point(88, 6);
            this.CaptionLabel.Name = "CaptionLabel";
            this.CaptionLabel.Size = new System.Drawing.Size(46, 13);
            this.CaptionLabel.TabIndex = 1;
            this.CaptionLabel.Text = "Caption:";
            // 
            // ItemLabel
            // 
            this.ItemLabel.AutoSize = true;
            this.ItemLabel.Location = new System.Drawing.Point(88, 33);
            this.ItemLabel.Name = "ItemLabel";
            this.ItemLabel.Size = new System.Drawing.Size(30, 13);
            this.ItemLabel.TabIndex = 3;
            this.ItemLabel.Text = "Item:";
            // 
            // Caption
            // 
            this.Caption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Caption.Location = new System.Drawing.Point(140, 3);
            this.Caption.Name = "Caption";
            this.Caption.Size = new System.Drawing.Size(141, 20);
            this.Caption.TabIndex = 2;
            this.Caption.TextChanged += new System.EventHandler(this.Caption_TextChanged);
            // 
            // AvailableParts
            // 
            this.AvailableParts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AvailableParts.DisplayMember = "Caption";
            this.AvailableParts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AvailableParts.FormattingEnabled = true;
            this.AvailableParts.Location = new System.Drawing.Point(140, 30);
            this.AvailableParts.Name = "AvailableParts";
            this.AvailableParts.Size = new System.Drawing.Size(141, 21);
            this.AvailableParts.TabIndex = 4;
            this.AvailableParts.SelectionChangeCommitted += new System.EventHandler(this.AvailableParts_SelectionChangeCommitted);
            // 
            // MoveUp
            // 
            this.MoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MoveUp.Location = new System.Drawing.Point(368, 2);
            this.MoveUp.Name = "MoveUp";
            this.MoveUp.Size = new System.Drawing.Size(75, 22);
            this.MoveUp.TabIndex = 7;
            this.MoveUp.Text = "Move Up";
            this.MoveUp.UseVisualStyleBackColor = true;
            this.MoveUp.Click += new System.EventHandler(this.MoveUp_Click);
            // 
            // MoveDown
            // 
            this.MoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MoveDown.Location = new System.Drawing.Point(368, 29);
            this.MoveDown.Name = "MoveDown";
            this.MoveDown.Size = new System.Drawing.Size(75, 22);
            this.MoveDown.TabIndex = 8;
            this.MoveDown.Text = "Move Down";
            this.MoveDown.UseVisualStyleBackColor = true;
            this.MoveDown.Click += new System.EventHandler(this.MoveDown_Click);
            // 
            // Delete
            // 
            this.Delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Delete.Location = new System.Drawing.Point(287, 29);
            this.Delete.Name = "Delete";
            this.Delete.Size = new System.Drawing.Size(75, 22);
            this.Delete.TabIndex = 6;
            this.Delete.Text = "Delete";
            this.Delete.UseVisualStyleBackColor = true;
            this.Delete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // MoveTo1
            // 
            this.MoveTo1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MoveTo1.Location = new System.Drawing.Point(287, 2);
            this.MoveTo1.Name = "MoveTo1";
            this.MoveTo1.Size = new System.Drawing.Size(75, 22);
            this.MoveTo1.TabIndex = 5;
            this.MoveTo1.Text = "Move to 1";
            this.MoveTo1.UseVisualStyleBackColor = true;
            this.MoveTo1.Click += new System.EventHandler(this.MoveTo1_Click);
            // 
            // ItemPic
            // 
            this.ItemPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ItemPic.InterpolationMode = InterpolationMode.HighQualityBicubic;
            this.ItemPic.Location = new System.Drawing.Point(28, 0);
            this.ItemPic.Name = "ItemPic";
            this.ItemPic.Size = new System.Drawing.Size(54, 54);
            this.ItemPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ItemPic.TabIndex = 5;
            this.ItemPic.TabStop = false;
            // 
            // SmallPartSettingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MoveTo1);
            this.Controls.Add(this.Delete);
            this.Controls.Add(this.MoveDown);
            this.Controls.Add(this.MoveUp);
            this.Controls.Add(this.ItemPic);
            this.Controls.Add(this.AvailableParts);
            this.Controls.Add(this.Caption);
            this.Controls.Add(this.ItemLabel);
            this.Controls.Add(this.CaptionLabel);
            this.Controls.Add(this.RankLabel);
            this.Name = "SmallPartSettingControl";
            this.Size = new System.Drawing.Size(446, 54);
            ((System.ComponentModel.ISupportInitialize)(this.ItemPic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label RankLabel;
        private System.Windows.Forms.Label CaptionLabel;
        private System.Windows.Forms.TextBox Caption;
        private System.Windows.Forms.Label ItemLabel;
        private System.Windows.Forms.ComboBox AvailableParts;
        private NicePictureBox ItemPic;
        private System.Windows.Forms.Button MoveUp;
        private System.Windows.Forms.Button MoveDown;
        private System.Windows.Forms.Button Delete;
        private System.Windows.Forms.Button MoveTo1;
    }
}
