namespace Dravarix.Core.Arrangement.UserInterface
{
    partial class CustomSmallPartSettingControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode mit dem Code-Editor nicht geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.SmallPartBox = new System.Windows.Forms.GroupBox();
            this.Number = new System.Windows.Forms.ComboBox();
            this.TotalLength = new Dravarix.Base.Addin.UserInterface.TextBoxes.DistanceTextBox();
            this.TotalLengthLabel = new System.Windows.Forms.Label();
            this.LowerLengthLabel = new System.Windows.Forms.Label();
            this.UpperLengthLabel = new System.Windows.Forms.Label();
            this.WeightLabel = new System.Windows.Forms.Label();
            this.ItemNumberLabel = new System.Windows.Forms.Label();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.LowerLength = new Dravarix.Base.Addin.UserInterface.TextBoxes.DistanceTextBox();
            this.UpperLength = new Dravarix.Base.Addin.UserInterface.TextBoxes.DistanceTextBox();
            this.Weight = new System.Windows.Forms.NumericUpDown();
            this.ItemNumber = new System.Windows.Forms.TextBox();
            this.Description = new System.Windows.Forms.TextBox();
            this.SmallPartBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Weight)).BeginInit();
            this.SuspendLayout();
            // 
            // SmallPartBox
            // 
            this.SmallPartBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SmallPartBox.Controls.Add(this.TotalLength);
            this.SmallPartBox.Controls.Add(this.TotalLengthLabel);
            this.SmallPartBox.Controls.Add(this.LowerLengthLabel);
            this.SmallPartBox.Controls.Add(this.UpperLengthLabel);
            this.SmallPartBox.Controls.Add(this.WeightLabel);
            this.SmallPartBox.Controls.Add(this.ItemNumberLabel);
            this.SmallPartBox.Controls.Add(this.DescriptionLabel);
            this.SmallPartBox.Controls.Add(this.LowerLength);
            this.SmallPartBox.Controls.Add(this.UpperLength);
            this.SmallPartBox.Controls.Add(this.Weight);
            this.SmallPartBox.Controls.Add(this.ItemNumber);
            this.SmallPartBox.Controls.Add(this.Description);
            this.SmallPartBox.Location = new System.Drawing.Point(1, 5);
            this.SmallPartBox.Name = "SmallPartBox";
            this.SmallPartBox.Size = new System.Drawing.Size(486, 102);
            this.SmallPartBox.TabIndex = 0;
            this.SmallPartBox.TabStop = false;
            this.SmallPartBox.Text = "User Defined Small Parts";
            // 
            // Number
            // 
            this.Number.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Number.DisplayMember = "Caption";
            this.Number.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Number.FormattingEnabled = true;
            this.Number.Location = new System.Drawing.Point(172, 1);
            this.Number.Name = "Number";
            this.Number.Size = new System.Drawing.Size(146, 21);
            this.Number.TabIndex = 1;
            this.Number.SelectionChangeCommitted += new System.EventHandler(this.Number_SelectionChangeCommitted);
            // 
            // TotalLength
            // 
            this.TotalLength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TotalLength.Location = new System.Drawing.Point(404, 75);
            this.TotalLength.Name = "TotalLength";
            this.TotalLength.Size = new System.Drawing.Size(77, 20);
            this.TotalLength.TabIndex = 8;
            this.TotalLength.ValidValueChangeConfirmed += new System.EventHandler(this.TotalLength_ValidValueChangeConfirmed);
            // 
            // TotalLengthLabel
            // 
            this.TotalLengthLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TotalLengthLabel.AutoSize = true;
            this.TotalLengthLabel.Location = new System.Drawing.Point(323, 79);
            this.TotalLengthLabel.Name = "TotalLengthLabel";
            this.TotalLengthLabel.Size = new System.Drawing.Size(70, 13);
            this.TotalLengthLabel.TabIndex = 7;
            this.TotalLengthLabel.Text = "Total Length:";
            // 
            // LowerLengthLabel
            // 
            this.LowerLengthLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LowerLengthLabel.AutoSize = true;
            this.LowerLengthLabel.Location = new System.Drawing.Point(323, 53);
            this.LowerLengthLabel.Name = "LowerLengthLabel";
            this.LowerLengthLabel.Size = new System.Drawing.Size(75, 13);
            this.LowerLengthLabel.TabIndex = 11;
            this.LowerLengthLabel.Text = "Lower Length:";
            // 
            // UpperLengthLabel
            // 
            this.UpperLengthLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UpperLengthLabel.AutoSize = true;
            this.UpperLengthLabel.Location = new System.Drawing.Point(323, 26);
            this.UpperLengthLabel.Name = "UpperLengthLabel";
            this.UpperLengthLabel.Size = new System.Drawing.Size(75, 13);
            this.UpperLengthLabel.TabIndex = 9;
            this.UpperLengthLabel.Text = "Upper Length:";
            // 
            // WeightLabel
            // 
            this.WeightLabel.AutoSize = true;
            this.WeightLabel.Location = new System.Drawing.Point(6, 79);
            this.WeightLabel.Name = "WeightLabel";
            this.WeightLabel.Size = new System.Drawing.Size(65, 13);
            this.WeightLabel.TabIndex = 5;
            this.WeightLabel.Text = "Weight (kg):";
            // 
            // ItemNumberLabel
            // 
            this.ItemNumberLabel.AutoSize = true;
            this.ItemNumberLabel.Location = new System.Drawing.Point(6, 53);
            this.ItemNumberLabel.Name = "ItemNumberLabel";
            this.ItemNumberLabel.Size = new System.Drawing.Size(70, 13);
            this.ItemNumberLabel.TabIndex = 3;
            this.ItemNumberLabel.Text = "Item Number:";
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.AutoSize = true;
            this.DescriptionLabel.Location = new System.Drawing.Point(6, 27);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(63, 13);
            this.DescriptionLabel.TabIndex = 1;
            this.DescriptionLabel.Text = "Description:";
            // 
            // LowerLength
            // 
            this.LowerLength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LowerLength.Location = new System.Drawing.Point(404, 49);
            this.LowerLength.Name = "LowerLength";
            this.LowerLength.Size = new System.Drawing.Size(77, 20);
            this.LowerLength.TabIndex = 12;
            this.LowerLength.ValidValueChangeConfirmed += new System.EventHandler(this.LowerLength_ValidValueChangeConfirmed);
            // 
            // UpperLength
            // 
            this.UpperLength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UpperLength.Location = new System.Drawing.Point(404, 23);
            this.UpperLength.Name = "UpperLength";
            this.UpperLength.Size = new System.Drawing.Size(77, 20);
            this.UpperLength.TabIndex = 10;
            this.UpperLength.ValidValueChangeConfirmed += new System.EventHandler(this.UpperLength_ValidValueChangeConfirmed);
            // 
            // Weight
            // 
            this.Weight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Weight.DecimalPlaces = 3;
            this.Weight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.Weight.Location = new System.Drawing.Point(82, 75);
            this.Weight.Name = "Weight";
            this.Weight.Size = new System.Drawing.Size(80, 20);
            this.Weight.TabIndex = 6;
            this.Weight.ValueChanged += new System.EventHandler(this.Weight_ValueChanged);
            // 
            // ItemNumber
            // 
            this.ItemNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ItemNumber.Location = new System.Drawing.Point(82, 49);
            this.ItemNumber.Name = "ItemNumber";
            this.ItemNumber.Size = new System.Drawing.Size(235, 20);
            this.ItemNumber.TabIndex = 4;
            this.ItemNumber.TextChanged += new System.EventHandler(this.ItemNumber_TextChanged);
            // 
            // Description
            // 
            this.Description.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Description.Location = new System.Drawing.Point(82, 23);
            this.Description.Name = "Description";
            this.Description.Size = new System.Drawing.Size(235, 20);
            this.Description.TabIndex = 2;
            this.Description.TextChanged += new System.EventHandler(this.Description_TextChanged);
            // 
            // CustomSmallPartSettingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Number);
            this.Controls.Add(this.SmallPartBox);
            this.Name = "CustomSmallPartSettingControl";
            this.Size = new System.Drawing.Size(488, 108);
            this.SmallPartBox.ResumeLayout(false);
            this.SmallPartBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Weight)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox SmallPartBox;
        private System.Windows.Forms.TextBox ItemNumber;
        private System.Windows.Forms.TextBox Description;
        private System.Windows.Forms.NumericUpDown Weight;
        private Base.Addin.UserInterface.TextBoxes.DistanceTextBox UpperLength;
        private System.Windows.Forms.Label WeightLabel;
        private System.Windows.Forms.Label ItemNumberLabel;
        private System.Windows.Forms.Label DescriptionLabel;
        private Base.Addin.UserInterface.TextBoxes.DistanceTextBox LowerLength;
        private System.Windows.Forms.ComboBox Number;
        private Base.Addin.UserInterface.TextBoxes.DistanceTextBox TotalLength;
        private System.Windows.Forms.Label TotalLengthLabel;
        private System.Windows.Forms.Label LowerLengthLabel;
        private System.Windows.Forms.Label UpperLengthLabel;
    }
}
