namespace Dravarix.Core.Listing.Description;

partial class DescriptionSettingsControl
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
            this.languageGroupbox = new System.Windows.Forms.GroupBox();
            this.TTextDefault = new System.Windows.Forms.RadioButton();
            this.TTextItemNumberCombo = new System.Windows.Forms.ComboBox();
            this.TTextLangCombo = new System.Windows.Forms.ComboBox();
            this.STextDefault = new System.Windows.Forms.RadioButton();
            this.STextItemNumberCombo = new System.Windows.Forms.ComboBox();
            this.STextLangCombo = new System.Windows.Forms.ComboBox();
            this.RTextDefault = new System.Windows.Forms.RadioButton();
            this.RTextItemNumberCombo = new System.Windows.Forms.ComboBox();
            this.RTextLangCombo = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.DefaultLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.languageGroupbox.SuspendLayout();
            this.SuspendLayout();
            // 
            // languageGroupbox
            // 
            this.languageGroupbox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.languageGroupbox.Controls.Add(this.TTextDefault);
            this.languageGroupbox.Controls.Add(this.TTextItemNumberCombo);
            this.languageGroupbox.Controls.Add(this.TTextLangCombo);
            this.languageGroupbox.Controls.Add(this.STextDefault);
            this.languageGroupbox.Controls.Add(this.STextItemNumberCombo);
            this.languageGroupbox.Controls.Add(this.STextLangCombo);
            this.languageGroupbox.Controls.Add(this.RTextDefault);
            this.languageGroupbox.Controls.Add(this.RTextItemNumberCombo);
            this.languageGroupbox.Controls.Add(this.RTextLangCombo);
            this.languageGroupbox.Controls.Add(this.label7);
            this.languageGroupbox.Controls.Add(this.label6);
            this.languageGroupbox.Controls.Add(this.label5);
            this.languageGroupbox.Controls.Add(this.DefaultLabel);
            this.languageGroupbox.Controls.Add(this.label3);
            this.languageGroupbox.Controls.Add(this.label2);
            this.languageGroupbox.Location = new System.Drawing.Point(3, 3);
            this.languageGroupbox.Name = "languageGroupbox";
            this.languageGroupbox.Size = new System.Drawing.Size(326, 130);
            this.languageGroupbox.TabIndex = 26;
            this.languageGroupbox.TabStop = false;
            this.languageGroupbox.Text = "Detail Text Settings (affects output of “q dtxr”)";
            // 
            // TTextDefault
            // 
            this.TTextDefault.AutoSize = true;
            this.TTextDefault.Location = new System.Drawing.Point(269, 98);
            this.TTextDefault.Name = "TTextDefault";
            this.TTextDefault.Size = new System.Drawing.Size(14, 13);
            this.TTextDefault.TabIndex = 14;
            this.TTextDefault.UseVisualStyleBackColor = true;
            this.TTextDefault.CheckedChanged += new System.EventHandler(this.DefaultDescription_CheckedChanged);
            // 
            // TTextItemNumberCombo
            // 
            this.TTextItemNumberCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TTextItemNumberCombo.FormattingEnabled = true;
            this.TTextItemNumberCombo.Location = new System.Drawing.Point(142, 95);
            this.TTextItemNumberCombo.Name = "TTextItemNumberCombo";
            this.TTextItemNumberCombo.Size = new System.Drawing.Size(89, 21);
            this.TTextItemNumberCombo.TabIndex = 13;
            this.TTextItemNumberCombo.SelectedIndexChanged += new System.EventHandler(this.DescriptionCombo_SelectedIndexChanged);
            // 
            // TTextLangCombo
            // 
            this.TTextLangCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TTextLangCombo.FormattingEnabled = true;
            this.TTextLangCombo.Location = new System.Drawing.Point(47, 95);
            this.TTextLangCombo.Name = "TTextLangCombo";
            this.TTextLangCombo.Size = new System.Drawing.Size(89, 21);
            this.TTextLangCombo.TabIndex = 12;
            this.TTextLangCombo.SelectedIndexChanged += new System.EventHandler(this.DescriptionCombo_SelectedIndexChanged);
            // 
            // STextDefault
            // 
            this.STextDefault.AutoSize = true;
            this.STextDefault.Location = new System.Drawing.Point(269, 71);
            this.STextDefault.Name = "STextDefault";
            this.STextDefault.Size = new System.Drawing.Size(14, 13);
            this.STextDefault.TabIndex = 11;
            this.STextDefault.UseVisualStyleBackColor = true;
            this.STextDefault.CheckedChanged += new System.EventHandler(this.DefaultDescription_CheckedChanged);
            // 
            // STextItemNumberCombo
            // 
            this.STextItemNumberCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.STextItemNumberCombo.FormattingEnabled = true;
            this.STextItemNumberCombo.Location = new System.Drawing.Point(142, 68);
            this.STextItemNumberCombo.Name = "STextItemNumberCombo";
            this.STextItemNumberCombo.Size = new System.Drawing.Size(89, 21);
            this.STextItemNumberCombo.TabIndex = 10;
            this.STextItemNumberCombo.SelectedIndexChanged += new System.EventHandler(this.DescriptionCombo_SelectedIndexChanged);
            // 
            // STextLangCombo
            // 
            this.STextLangCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.STextLangCombo.FormattingEnabled = true;
            this.STextLangCombo.Location = new System.Drawing.Point(47, 68);
            this.STextLangCombo.Name = "STextLangCombo";
            this.STextLangCombo.Size = new System.Drawing.Size(89, 21);
            this.STextLangCombo.TabIndex = 9;
            this.STextLangCombo.SelectedIndexChanged += new System.EventHandler(this.DescriptionCombo_SelectedIndexChanged);
            // 
            // RTextDefault
            // 
            this.RTextDefault.AutoSize = true;
            this.RTextDefault.Checked = true;
            this.RTextDefault.Location = new System.Drawing.Point(269, 44);
            this.RTextDefault.Name = "RTextDefault";
            this.RTextDefault.Size = new System.Drawing.Size(14, 13);
            this.RTextDefault.TabIndex = 8;
            this.RTextDefault.TabStop = true;
            this.RTextDefault.UseVisualStyleBackColor = true;
            this.RTextDefault.CheckedChanged += new System.EventHandler(this.DefaultDescription_CheckedChanged);
            // 
            // RTextItemNumberCombo
            // 
            this.RTextItemNumberCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RTextItemNumberCombo.FormattingEnabled = true;
            this.RTextItemNumberCombo.Location = new System.Drawing.Point(143, 41);
            this.RTextItemNumberCombo.Name = "RTextItemNumberCombo";
            this.RTextItemNumberCombo.Size = new System.Drawing.Size(89, 21);
            this.RTextItemNumberCombo.TabIndex = 7;
            this.RTextItemNumberCombo.SelectedIndexChanged += new System.EventHandler(this.DescriptionCombo_SelectedIndexChanged);
            // 
            // RTextLangCombo
            // 
            this.RTextLangCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RTextLangCombo.FormattingEnabled = true;
            this.RTextLangCombo.Location = new System.Drawing.Point(48, 41);
            this.RTextLangCombo.Name = "RTextLangCombo";
            this.RTextLangCombo.Size = new System.Drawing.Size(89, 21);
            this.RTextLangCombo.TabIndex = 6;
            this.RTextLangCombo.SelectedIndexChanged += new System.EventHandler(this.DescriptionCombo_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 98);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "TText";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 71);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "SText";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 44);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(36, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "RText";
            // 
            // DefaultLabel
            // 
            this.DefaultLabel.AutoSize = true;
            this.DefaultLabel.Location = new System.Drawing.Point(256, 25);
            this.DefaultLabel.Name = "DefaultLabel";
            this.DefaultLabel.Size = new System.Drawing.Size(41, 13);
            this.DefaultLabel.TabIndex = 2;
            this.DefaultLabel.Text = "Default";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(139, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Item Numbers";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(44, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Language";
            // 
            // DescriptionSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.languageGroupbox);
            this.Name = "DescriptionSettingsControl";
            this.Size = new System.Drawing.Size(332, 136);
            this.languageGroupbox.ResumeLayout(false);
            this.languageGroupbox.PerformLayout();
            this.ResumeLayout(false);
    }
    #endregion

    private System.Windows.Forms.GroupBox languageGroupbox;
    private System.Windows.Forms.RadioButton TTextDefault;
    private System.Windows.Forms.ComboBox TTextItemNumberCombo;
    private System.Windows.Forms.ComboBox TTextLangCombo;
    private System.Windows.Forms.RadioButton STextDefault;
    private System.Windows.Forms.ComboBox STextItemNumberCombo;
    private System.Windows.Forms.ComboBox STextLangCombo;
    private System.Windows.Forms.RadioButton RTextDefault;
    private System.Windows.Forms.ComboBox RTextItemNumberCombo;
    private System.Windows.Forms.ComboBox RTextLangCombo;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label DefaultLabel;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label2;
}
