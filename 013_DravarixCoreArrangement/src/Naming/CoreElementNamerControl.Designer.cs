using System.ComponentModel;

using static System.Windows.Forms.AnchorStyles;
using System;
using System.Windows.Forms;
using Dravarix.Base.Addin.WindowsForms;

namespace Dravarix.Core.Arrangement.Naming
{
public partial class CoreElementNamerControl : DravarixUserControl
{
  private IContainer components;
  private GroupBox Box;
  private TextBox Suffix;
  private TextBox Prefix;
  private NumericUpDown MaxIndex;
  private NumericUpDown MinIndex;
  private Label MaxIndexLabel;
  private Label MinIndexLabel;
  private Label DigitsLabel;
  private NumericUpDown Digits;
  private Label SuffixLabel;
  private Label PrefixLabel;
  private CheckBox UseLetters;

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    this.Box = new GroupBox();
    this.Suffix = new TextBox();
    this.Prefix = new TextBox();
    this.MaxIndex = new NumericUpDown();
    this.MinIndex = new NumericUpDown();
    this.MaxIndexLabel = new Label();
    this.MinIndexLabel = new Label();
    this.DigitsLabel = new Label();
    this.Digits = new NumericUpDown();
    this.SuffixLabel = new Label();
    this.PrefixLabel = new Label();
    this.UseLetters = new CheckBox();
    this.Box.SuspendLayout();
    this.MaxIndex.BeginInit();
    this.MinIndex.BeginInit();
    this.Digits.BeginInit();
    this.SuspendLayout();

    this.Box.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
    this.Box.Controls.Add((Control) this.UseLetters);
    this.Box.Controls.Add((Control) this.Suffix);
    this.Box.Controls.Add((Control) this.Prefix);
    this.Box.Controls.Add((Control) this.MaxIndex);
    this.Box.Controls.Add((Control) this.MinIndex);
    this.Box.Controls.Add((Control) this.MaxIndexLabel);
    this.Box.Controls.Add((Control) this.MinIndexLabel);
    this.Box.Controls.Add((Control) this.DigitsLabel);
    this.Box.Controls.Add((Control) this.Digits);
    this.Box.Controls.Add((Control) this.SuffixLabel);
    this.Box.Controls.Add((Control) this.PrefixLabel);
    this.Box.Location = new System.Drawing.Point(3, 3);
    this.Box.Name = "Box";
    this.Box.Size = new System.Drawing.Size(255, 126);
    this.Box.TabIndex = 0;
    this.Box.TabStop = false;
    this.Box.Text = "Naming Settings";

    this.Suffix.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
    this.Suffix.Location = new System.Drawing.Point(71, 45);
    this.Suffix.Name = "Suffix";
    this.Suffix.Size = new System.Drawing.Size(178, 20);
    this.Suffix.TabIndex = 9;
    this.Suffix.TextChanged += new System.EventHandler(this.Suffix_TextChanged);

    this.Prefix.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
    this.Prefix.Location = new System.Drawing.Point(71, 19);
    this.Prefix.Name = "Prefix";
    this.Prefix.Size = new System.Drawing.Size(178, 20);
    this.Prefix.TabIndex = 8;
    this.Prefix.TextChanged += new System.EventHandler(this.Prefix_TextChanged);

    this.MaxIndex.Location = new System.Drawing.Point(195, 97);
    this.MaxIndex.Maximum = new decimal(new int[] {1000000, 0, 0, 0});
    this.MaxIndex.Minimum = new decimal(new int[] {1, 0, 0, (int) -2147483648});
    this.MaxIndex.Name = "MaxIndex";
    this.MaxIndex.Size = new System.Drawing.Size(53, 20);
    this.MaxIndex.TabIndex = 7;
    this.MaxIndex.Value = new decimal(new int[] {1, 0, 0, (int) -2147483648});
    this.MaxIndex.ValueChanged += new System.EventHandler(this.MaxIndex_ValueChanged);

    this.MinIndex.Location = new System.Drawing.Point(71, 97);
    this.MinIndex.Maximum = new decimal(new int[] {1000000, 0, 0, 0});
    this.MinIndex.Minimum = new decimal(new int[] {1, 0, 0, (int) -2147483648});
    this.MinIndex.Name = "MinIndex";
    this.MinIndex.Size = new System.Drawing.Size(53, 20);
    this.MinIndex.TabIndex = 6;
    this.MinIndex.Value = new decimal(new int[] {1, 0, 0, 0});
    this.MinIndex.ValueChanged += new System.EventHandler(this.MinIndex_ValueChanged);

    this.MaxIndexLabel.AutoSize = true;
    this.MaxIndexLabel.Location = new System.Drawing.Point(130, 99);
    this.MaxIndexLabel.Name = "MaxIndexLabel";
    this.MaxIndexLabel.Size = new System.Drawing.Size(56, 13);
    this.MaxIndexLabel.TabIndex = 5;
    this.MaxIndexLabel.Text = "End Value";

    this.MinIndexLabel.AutoSize = true;
    this.MinIndexLabel.Location = new System.Drawing.Point(6, 99);
    this.MinIndexLabel.Name = "MinIndexLabel";
    this.MinIndexLabel.Size = new System.Drawing.Size(59, 13);
    this.MinIndexLabel.TabIndex = 4;
    this.MinIndexLabel.Text = "Start Value";

    this.DigitsLabel.AutoSize = true;
    this.DigitsLabel.Location = new System.Drawing.Point(6, 73);
    this.DigitsLabel.Name = "DigitsLabel";
    this.DigitsLabel.Size = new System.Drawing.Size(33, 13);
    this.DigitsLabel.TabIndex = 3;
    this.DigitsLabel.Text = "Digits";

    this.Digits.Location = new System.Drawing.Point(71, 71);
    this.Digits.Maximum = new decimal(new int[] {20, 0, 0, 0});
    this.Digits.Minimum = new decimal(new int[] {1, 0, 0, (int) -2147483648});
    this.Digits.Name = "Digits";
    this.Digits.Size = new System.Drawing.Size(53, 20);
    this.Digits.TabIndex = 2;
    this.Digits.Value = new decimal(new int[] {1, 0, 0, 0});
    this.Digits.ValueChanged += new System.EventHandler(this.Digits_ValueChanged);

    this.SuffixLabel.AutoSize = true;
    this.SuffixLabel.Location = new System.Drawing.Point(6, 48);
    this.SuffixLabel.Name = "SuffixLabel";
    this.SuffixLabel.Size = new System.Drawing.Size(33, 13);
    this.SuffixLabel.TabIndex = 1;
    this.SuffixLabel.Text = "Suffix";

    this.PrefixLabel.AutoSize = true;
    this.PrefixLabel.Location = new System.Drawing.Point(6, 22);
    this.PrefixLabel.Name = "PrefixLabel";
    this.PrefixLabel.Size = new System.Drawing.Size(33, 13);
    this.PrefixLabel.TabIndex = 0;
    this.PrefixLabel.Text = "Prefix";

    this.UseLetters.AutoSize = true;
    this.UseLetters.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
    this.UseLetters.Location = new System.Drawing.Point(129, 73);
    this.UseLetters.Name = "UseLetters";
    this.UseLetters.Size = new System.Drawing.Size(80, 17);
    this.UseLetters.TabIndex = 10;
    this.UseLetters.Text = "Use Letters";
    this.UseLetters.UseVisualStyleBackColor = true;
    this.UseLetters.CheckedChanged += new System.EventHandler(this.UseLetters_CheckedChanged);

    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this.Box);
    this.Name = "CoreElementNamerControl";
    this.Size = new System.Drawing.Size(261, 132);
    this.Box.ResumeLayout(false);
    this.Box.PerformLayout();
    this.MaxIndex.EndInit();
    this.MinIndex.EndInit();
    this.Digits.EndInit();
    this.ResumeLayout(false);
  }
}
}
