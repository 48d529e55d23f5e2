/*
 * Edits one element namer's settings through a group box holding the prefix, suffix, digit count,
 * start value, end value and a letters switch. RefreshControl copies the namer's settings into the
 * controls. Each control's change handler writes its value back to the matching setting through
 * ExecuteAndRefresh. CoreElementNamer must be assigned before either of these runs.
 */
using System;
using System.Windows.Forms;
using Dravarix.Base.Addin.WindowsForms;

namespace Dravarix.Core.Arrangement.Naming
{
public partial class CoreElementNamerControl : DravarixUserControl
{
  public CoreElementNamerControl()
  {
    this.InitializeComponent();
  }

  public CoreElementNamer CoreElementNamer { private get; set; }

  public override void RefreshControl()
  {
    Box.Text = $"Naming of {CoreElementNamer.ElementType.GetCaption()}";
    Prefix.Text = CoreElementNamer.Prefix.Value;
    Suffix.Text = CoreElementNamer.Suffix.Value;
    // Setting a NumericUpDown value outside its Minimum and Maximum throws, so the stored Width,
    // MinIndex and MaxIndex must fit the ranges set in InitializeComponent.
    Digits.Value = CoreElementNamer.Width.Value;
    MinIndex.Value = CoreElementNamer.MinIndex.Value;
    MaxIndex.Value = CoreElementNamer.MaxIndex.Value;
    UseLetters.Checked = CoreElementNamer.UseLetters.Value;
    // Digits is disabled while letters are used, because letter numbering ignores the width.
    Digits.Enabled = !UseLetters.Checked;
  }

  private void Prefix_TextChanged(object sender, EventArgs e)
  {
    this.ExecuteAndRefresh(() => { CoreElementNamer.Prefix.Value = Prefix.Text; });
  }

  private void Suffix_TextChanged(object sender, EventArgs e)
  {
    this.ExecuteAndRefresh(() => { CoreElementNamer.Suffix.Value = Suffix.Text; });
  }

  private void Digits_ValueChanged(object sender, EventArgs e)
  {
    this.ExecuteAndRefresh(() => { CoreElementNamer.Width.Value = (int) Digits.Value; });
  }

  private void MinIndex_ValueChanged(object sender, EventArgs e)
  {
    this.ExecuteAndRefresh(() => { CoreElementNamer.MinIndex.Value = (int) MinIndex.Value; });
  }

  private void MaxIndex_ValueChanged(object sender, EventArgs e)
  {
    this.ExecuteAndRefresh(() => { CoreElementNamer.MaxIndex.Value = (int) MaxIndex.Value; });
  }

  private void UseLetters_CheckedChanged(object sender, EventArgs e)
  {
    this.ExecuteAndRefresh(() => { CoreElementNamer.UseLetters.Value = UseLetters.Checked; });
  }
}
}
