namespace Dravarix.Dralavik.TrunnionLugTool
{
    partial class TrunnionLugToolForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.TypeLabel = new System.Windows.Forms.Label();
            this.TypeBox = new System.Windows.Forms.ComboBox();
            this.RotationLabel = new System.Windows.Forms.Label();
            this.RotationBox = new System.Windows.Forms.NumericUpDown();
            this.DesignParametersLabel = new System.Windows.Forms.Label();
            this.DesignParameter1 = new System.Windows.Forms.NumericUpDown();
            this.DesignParameter2 = new System.Windows.Forms.NumericUpDown();
            this.DesignParameter3 = new System.Windows.Forms.NumericUpDown();
            this.DesignParameter4 = new System.Windows.Forms.NumericUpDown();
            this.DesignParameter5 = new System.Windows.Forms.NumericUpDown();
            this.MaterialLabel = new System.Windows.Forms.Label();
            this.MaterialBox = new System.Windows.Forms.ComboBox();
            this.MessageLabel = new System.Windows.Forms.Label();
            this.BuildButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // TypeLabel
            // 
            this.TypeLabel.AutoSize = true;
            this.TypeLabel.Location = new System.Drawing.Point(12, 15);
            this.TypeLabel.Name = "TypeLabel";
            this.TypeLabel.Size = new System.Drawing.Size(120, 13);
            this.TypeLabel.TabIndex = 0;
            this.TypeLabel.Text = "Type";
            // 
            // TypeBox
            // 
            this.TypeBox.Location = new System.Drawing.Point(140, 12);
            this.TypeBox.Name = "TypeBox";
            this.TypeBox.Size = new System.Drawing.Size(132, 23);
            this.TypeBox.TabIndex = 1;
            this.TypeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // RotationLabel
            // 
            this.RotationLabel.AutoSize = true;
            this.RotationLabel.Location = new System.Drawing.Point(12, 44);
            this.RotationLabel.Name = "RotationLabel";
            this.RotationLabel.Size = new System.Drawing.Size(120, 13);
            this.RotationLabel.TabIndex = 2;
            this.RotationLabel.Text = "Rotation";
            // 
            // RotationBox
            // 
            this.RotationBox.Location = new System.Drawing.Point(140, 41);
            this.RotationBox.Name = "RotationBox";
            this.RotationBox.Size = new System.Drawing.Size(132, 23);
            this.RotationBox.TabIndex = 3;
            this.RotationBox.DecimalPlaces = 1;
            this.RotationBox.Minimum = new decimal(new int[] { 360, 0, 0, -2147483648 });
            this.RotationBox.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            // 
            // DesignParametersLabel
            // 
            this.DesignParametersLabel.AutoSize = true;
            this.DesignParametersLabel.Location = new System.Drawing.Point(12, 73);
            this.DesignParametersLabel.Name = "DesignParametersLabel";
            this.DesignParametersLabel.Size = new System.Drawing.Size(120, 13);
            this.DesignParametersLabel.TabIndex = 4;
            this.DesignParametersLabel.Text = "Design parameters";
            // 
            // DesignParameter1
            // 
            this.DesignParameter1.Location = new System.Drawing.Point(140, 99);
            this.DesignParameter1.Name = "DesignParameter1";
            this.DesignParameter1.Size = new System.Drawing.Size(132, 23);
            this.DesignParameter1.TabIndex = 5;
            this.DesignParameter1.DecimalPlaces = 1;
            this.DesignParameter1.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.DesignParameter1.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // DesignParameter2
            // 
            this.DesignParameter2.Location = new System.Drawing.Point(140, 128);
            this.DesignParameter2.Name = "DesignParameter2";
            this.DesignParameter2.Size = new System.Drawing.Size(132, 23);
            this.DesignParameter2.TabIndex = 6;
            this.DesignParameter2.DecimalPlaces = 1;
            this.DesignParameter2.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.DesignParameter2.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // DesignParameter3
            // 
            this.DesignParameter3.Location = new System.Drawing.Point(140, 157);
            this.DesignParameter3.Name = "DesignParameter3";
            this.DesignParameter3.Size = new System.Drawing.Size(132, 23);
            this.DesignParameter3.TabIndex = 7;
            this.DesignParameter3.DecimalPlaces = 1;
            this.DesignParameter3.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.DesignParameter3.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // DesignParameter4
            // 
            this.DesignParameter4.Location = new System.Drawing.Point(140, 186);
            this.DesignParameter4.Name = "DesignParameter4";
            this.DesignParameter4.Size = new System.Drawing.Size(132, 23);
            this.DesignParameter4.TabIndex = 8;
            this.DesignParameter4.DecimalPlaces = 1;
            this.DesignParameter4.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.DesignParameter4.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // DesignParameter5
            // 
            this.DesignParameter5.Location = new System.Drawing.Point(140, 215);
            this.DesignParameter5.Name = "DesignParameter5";
            this.DesignParameter5.Size = new System.Drawing.Size(132, 23);
            this.DesignParameter5.TabIndex = 9;
            this.DesignParameter5.DecimalPlaces = 1;
            this.DesignParameter5.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.DesignParameter5.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // MaterialLabel
            // 
            this.MaterialLabel.AutoSize = true;
            this.MaterialLabel.Location = new System.Drawing.Point(12, 247);
            this.MaterialLabel.Name = "MaterialLabel";
            this.MaterialLabel.Size = new System.Drawing.Size(120, 13);
            this.MaterialLabel.TabIndex = 10;
            this.MaterialLabel.Text = "Material";
            // 
            // MaterialBox
            // 
            this.MaterialBox.Location = new System.Drawing.Point(140, 244);
            this.MaterialBox.Name = "MaterialBox";
            this.MaterialBox.Size = new System.Drawing.Size(132, 23);
            this.MaterialBox.TabIndex = 11;
            this.MaterialBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // MessageLabel
            // 
            this.MessageLabel.Location = new System.Drawing.Point(12, 273);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(260, 23);
            this.MessageLabel.TabIndex = 12;
            this.MessageLabel.Text = "";
            // 
            // BuildButton
            // 
            this.BuildButton.Location = new System.Drawing.Point(197, 302);
            this.BuildButton.Name = "BuildButton";
            this.BuildButton.Size = new System.Drawing.Size(75, 23);
            this.BuildButton.TabIndex = 13;
            this.BuildButton.Text = "Build";
            this.BuildButton.Click += new System.EventHandler(this.OnBuildClick);
            // 
            // TrunnionLugToolForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 339);
            this.Controls.Add(this.TypeLabel);
            this.Controls.Add(this.TypeBox);
            this.Controls.Add(this.RotationLabel);
            this.Controls.Add(this.RotationBox);
            this.Controls.Add(this.DesignParametersLabel);
            this.Controls.Add(this.DesignParameter1);
            this.Controls.Add(this.DesignParameter2);
            this.Controls.Add(this.DesignParameter3);
            this.Controls.Add(this.DesignParameter4);
            this.Controls.Add(this.DesignParameter5);
            this.Controls.Add(this.MaterialLabel);
            this.Controls.Add(this.MaterialBox);
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.BuildButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrunnionLugToolForm";
            this.ShowIcon = false;
            this.Text = "Trunnion / Lug";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label TypeLabel;
        private System.Windows.Forms.ComboBox TypeBox;
        private System.Windows.Forms.Label RotationLabel;
        private System.Windows.Forms.NumericUpDown RotationBox;
        private System.Windows.Forms.Label DesignParametersLabel;
        private System.Windows.Forms.NumericUpDown DesignParameter1;
        private System.Windows.Forms.NumericUpDown DesignParameter2;
        private System.Windows.Forms.NumericUpDown DesignParameter3;
        private System.Windows.Forms.NumericUpDown DesignParameter4;
        private System.Windows.Forms.NumericUpDown DesignParameter5;
        private System.Windows.Forms.Label MaterialLabel;
        private System.Windows.Forms.ComboBox MaterialBox;
        private System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.Button BuildButton;
    }
}
