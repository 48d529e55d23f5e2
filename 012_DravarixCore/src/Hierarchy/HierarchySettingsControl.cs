/*
 * Settings panel that writes each choice straight into HierarchySettings. Every handler changes
 * one setting inside ExecuteAndRefresh. RefreshControl then re-reads all settings and resets every
 * button, checkbox and enabled state, so the controls mirror the stored values rather than the
 * click. Choosing a main container picks a whole configuration: Framework and SUPPO force the
 * subframework shape, and SUPPO forces ANCI.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Utils;
using JetBrains.Annotations;

namespace Dravarix.Core.Hierarchy
{
    public class HierarchySettingsControl : DravarixUserControl, ISettingControl
    {
        private bool _advancedMode;

        private IContainer components;
        private GroupBox HierarchyBox;
        private Label label1;
        private RadioButton SupportSuppo;
        private RadioButton SupportStru;
        private RadioButton SupportFrmw;
        private RadioButton PipeSupportAnci;
        private RadioButton PipeSupportAtta;
        private Label label3;
        private RadioButton ShapeFramework;
        private RadioButton ShapeSubframework;
        private Label label2;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel OwnerConditionPanel;
        private Panel AnciModePanel;
        private Label AnciModeLabel;
        private RadioButton AnciModeMulti;
        private RadioButton AnciModeSingle;
        private TextBox OwnerCondition;
        private CheckBox RequireOwnerCondition;

        public HierarchySettingsControl()
        {
            InitializeComponent();
            if (this.InDesignMode()) return;
            SetAdvancedMode(_advancedMode);
            ExecuteAndRefresh(() => { }); // Updates the setting depending controls when controls fully initialized.
        }

        [DefaultValue(false)]
        public bool AdvancedMode
        {
            get => _advancedMode;
            set
            {
                _advancedMode = value;
                SetAdvancedMode(value);
            }
        }

        private void SetAdvancedMode(bool value)
        {
            // At 96 the control cuts off below the three mode rows and hides the ANCI and owner
            // rows, which start 93 pixels down; 140 is the designer height.
            Size = new System.Drawing.Size(Width, value ? 140 : 96);
        }

        public override void RefreshControl()
        {
            var isFramework = HierarchyConfigs.Current.SupportMode == SupportMode.Framework;
            var isStructure = HierarchyConfigs.Current.SupportMode == SupportMode.Structure;
            var isSuppo = HierarchyConfigs.Current.SupportMode == SupportMode.Suppo;

            SupportFrmw.Checked = isFramework;
            SupportStru.Checked = isStructure;
            SupportSuppo.Checked = isSuppo;

            switch (HierarchyConfigs.Current.ShapeMode)
            {
                case ShapeMode.Framework:
                    ShapeFramework.Checked = true;
                    break;
                case ShapeMode.Subframework:
                    ShapeSubframework.Checked = true;
                    break;
                default:
                    // A shape mode not handled here throws, so adding one needs a case.
                    throw new ArgumentOutOfRangeException();
            }

            // Attachment kind follows the support mode, not AttaMode: SUPPO shows ANCI, the others
            // ATTA, and only the matching button is enabled.
            PipeSupportAtta.Checked = !isSuppo;
            PipeSupportAnci.Checked = isSuppo;

            // Only Structure has a Framework-shape config (code 110), so the option is enabled for
            // Structure alone.
            ShapeFramework.Enabled = isStructure;
            PipeSupportAtta.Enabled = !isSuppo;
            PipeSupportAnci.Enabled = isSuppo;
            AnciModePanel.Enabled = isSuppo;

            if (HierarchySettings.UseSingleMode) AnciModeSingle.Checked = true;
            else AnciModeMulti.Checked = true;

            RequireOwnerCondition.Checked = HierarchySettings.RequireOwnerCondition;
            OwnerCondition.Text = HierarchySettings.OwnerCondition;
        }

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Checking one radio button unchecks its sibling, which raises the event twice; the
            // unchecked call is ignored, so only the new choice is applied.
            if (!((RadioButton)sender).Checked) return;

            // A click on the ATTA or ANCI buttons matches no branch, so it changes no setting and
            // only refreshes.
            ExecuteAndRefresh(() =>
            {
                // Framework and SUPPO each have one registered config, so their shape and
                // attachment are fixed. Structure keeps the current shape: coming from Framework
                // carries Subframework and gives code 100, while coming from Structure with
                // Framework shape keeps 110.
                if (sender.Equals(SupportFrmw)) HierarchySettings.Config = HierarchyConfigs.GetFor(SupportMode.Framework, ShapeMode.Subframework, AttaMode.Atta);
                else if (sender.Equals(SupportStru)) HierarchySettings.Config = HierarchyConfigs.GetFor(SupportMode.Structure, HierarchyConfigs.Current.ShapeMode, AttaMode.Atta);
                else if (sender.Equals(SupportSuppo)) HierarchySettings.Config = HierarchyConfigs.GetFor(SupportMode.Suppo, ShapeMode.Subframework, AttaMode.Anci);

                else if (sender.Equals(ShapeSubframework)) HierarchySettings.Config = HierarchyConfigs.GetFor(HierarchyConfigs.Current.SupportMode, ShapeMode.Subframework, HierarchyConfigs.Current.AttaMode);
                else if (sender.Equals(ShapeFramework)) HierarchySettings.Config = HierarchyConfigs.GetFor(HierarchyConfigs.Current.SupportMode, ShapeMode.Framework, HierarchyConfigs.Current.AttaMode);

                else if (sender.Equals(AnciModeMulti)) HierarchySettings.UseSingleModeSetting.Value = false;
                else if (sender.Equals(AnciModeSingle)) HierarchySettings.UseSingleModeSetting.Value = true;
            });
        }

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        private void RequireOwnerCondition_CheckedChanged(object sender, EventArgs e)
        {
            ExecuteAndRefresh(() => { HierarchySettings.RequireOwnerCondition.Value = RequireOwnerCondition.Checked; });
        }

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        private void OwnerCondition_TextChanged(object sender, EventArgs e)
        {
            // Stores the text on every change, so each keystroke updates the setting.
            ExecuteAndRefresh(() => { HierarchySettings.OwnerCondition.Value = OwnerCondition.Text; });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three mode rows sit on the control over the group box's top area; the ANCI and owner
        /// rows are inside HierarchyBox.
        /// </summary>
        private void InitializeComponent()
        {
            panel3 = new Panel();
            label3 = new Label();
            PipeSupportAtta = new RadioButton();
            PipeSupportAnci = new RadioButton();
            panel2 = new Panel();
            label2 = new Label();
            ShapeSubframework = new RadioButton();
            ShapeFramework = new RadioButton();
            panel1 = new Panel();
            SupportFrmw = new RadioButton();
            SupportStru = new RadioButton();
            SupportSuppo = new RadioButton();
            label1 = new Label();
            HierarchyBox = new GroupBox();
            AnciModePanel = new Panel();
            AnciModeLabel = new Label();
            AnciModeMulti = new RadioButton();
            AnciModeSingle = new RadioButton();
            OwnerConditionPanel = new Panel();
            RequireOwnerCondition = new CheckBox();
            OwnerCondition = new TextBox();
            panel3.SuspendLayout();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            HierarchyBox.SuspendLayout();
            AnciModePanel.SuspendLayout();
            OwnerConditionPanel.SuspendLayout();
            SuspendLayout();
            // 
            // panel3
            // 
            panel3.Controls.Add(label3);
            panel3.Controls.Add(PipeSupportAtta);
            panel3.Controls.Add(PipeSupportAnci);
            panel3.Location = new System.Drawing.Point(5, 69);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(460, 18);
            panel3.TabIndex = 3;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 2);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(76, 13);
            label3.TabIndex = 0;
            label3.Text = "Pipe Supports:";
            // 
            // PipeSupportAtta
            // 
            PipeSupportAtta.AutoSize = true;
            PipeSupportAtta.Location = new System.Drawing.Point(96, 0);
            PipeSupportAtta.Name = "PipeSupportAtta";
            PipeSupportAtta.Size = new System.Drawing.Size(116, 17);
            PipeSupportAtta.TabIndex = 1;
            PipeSupportAtta.TabStop = true;
            PipeSupportAtta.Text = "Attachment (ATTA)";
            PipeSupportAtta.UseVisualStyleBackColor = true;
            PipeSupportAtta.CheckedChanged += RadioButton_CheckedChanged;
            // 
            // PipeSupportAnci
            // 
            PipeSupportAnci.AutoSize = true;
            PipeSupportAnci.Location = new System.Drawing.Point(232, 0);
            PipeSupportAnci.Name = "PipeSupportAnci";
            PipeSupportAnci.Size = new System.Drawing.Size(98, 17);
            PipeSupportAnci.TabIndex = 2;
            PipeSupportAnci.TabStop = true;
            PipeSupportAnci.Text = "Ancillary (ANCI)";
            PipeSupportAnci.UseVisualStyleBackColor = true;
            PipeSupportAnci.CheckedChanged += RadioButton_CheckedChanged;
            // 
            // panel2
            // 
            panel2.Controls.Add(label2);
            panel2.Controls.Add(ShapeSubframework);
            panel2.Controls.Add(ShapeFramework);
            panel2.Location = new System.Drawing.Point(5, 45);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(460, 18);
            panel2.TabIndex = 2;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 2);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(56, 13);
            label2.TabIndex = 0;
            label2.Text = "Templates";
            // 
            // ShapeSubframework
            // 
            ShapeSubframework.AutoSize = true;
            ShapeSubframework.Location = new System.Drawing.Point(96, 0);
            ShapeSubframework.Name = "ShapeSubframework";
            ShapeSubframework.Size = new System.Drawing.Size(130, 17);
            ShapeSubframework.TabIndex = 1;
            ShapeSubframework.TabStop = true;
            ShapeSubframework.Text = "Subframework (SBFR)";
            ShapeSubframework.UseVisualStyleBackColor = true;
            ShapeSubframework.CheckedChanged += RadioButton_CheckedChanged;
            // 
            // ShapeFramework
            // 
            ShapeFramework.AutoSize = true;
            ShapeFramework.Location = new System.Drawing.Point(232, 0);
            ShapeFramework.Name = "ShapeFramework";
            ShapeFramework.Size = new System.Drawing.Size(120, 17);
            ShapeFramework.TabIndex = 2;
            ShapeFramework.TabStop = true;
            ShapeFramework.Text = "Framework (FRMW)";
            ShapeFramework.UseVisualStyleBackColor = true;
            ShapeFramework.CheckedChanged += RadioButton_CheckedChanged;
            // 
            // panel1
            // 
            panel1.Controls.Add(SupportFrmw);
            panel1.Controls.Add(SupportStru);
            panel1.Controls.Add(SupportSuppo);
            panel1.Controls.Add(label1);
            panel1.Location = new System.Drawing.Point(5, 22);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(460, 18);
            panel1.TabIndex = 1;
            // 
            // SupportFrmw
            // 
            SupportFrmw.AutoSize = true;
            SupportFrmw.Location = new System.Drawing.Point(96, 0);
            SupportFrmw.Name = "SupportFrmw";
            SupportFrmw.Size = new System.Drawing.Size(120, 17);
            SupportFrmw.TabIndex = 1;
            SupportFrmw.TabStop = true;
            SupportFrmw.Text = "Framework (FRMW)";
            SupportFrmw.UseVisualStyleBackColor = true;
            SupportFrmw.CheckedChanged += RadioButton_CheckedChanged;
            // 
            // SupportStru
            // 
            SupportStru.AutoSize = true;
            SupportStru.Location = new System.Drawing.Point(232, 0);
            SupportStru.Name = "SupportStru";
            SupportStru.Size = new System.Drawing.Size(107, 17);
            SupportStru.TabIndex = 2;
            SupportStru.TabStop = true;
            SupportStru.Text = "Structure (STRU)";
            SupportStru.UseVisualStyleBackColor = true;
            SupportStru.CheckedChanged += RadioButton_CheckedChanged;
            // 
            // SupportSuppo
            // 
            SupportSuppo.AutoSize = true;
            SupportSuppo.Location = new System.Drawing.Point(355, 0);
            SupportSuppo.Name = "SupportSuppo";
            SupportSuppo.Size = new System.Drawing.Size(62, 17);
            SupportSuppo.TabIndex = 3;
            SupportSuppo.TabStop = true;
            SupportSuppo.Text = "SUPPO";
            SupportSuppo.UseVisualStyleBackColor = true;
            SupportSuppo.CheckedChanged += RadioButton_CheckedChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 2);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(81, 13);
            label1.TabIndex = 0;
            label1.Text = "Main Container:";
            // 
            // HierarchyBox
            // 
            HierarchyBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            HierarchyBox.Controls.Add(OwnerConditionPanel);
            HierarchyBox.Controls.Add(AnciModePanel);
            HierarchyBox.Location = new System.Drawing.Point(3, 3);
            HierarchyBox.Name = "HierarchyBox";
            HierarchyBox.Size = new System.Drawing.Size(464, 134);
            HierarchyBox.TabIndex = 0;
            HierarchyBox.TabStop = false;
            HierarchyBox.Text = "Support Hierarchy";
            // 
            // AnciModePanel
            // 
            AnciModePanel.Controls.Add(AnciModeLabel);
            AnciModePanel.Controls.Add(AnciModeMulti);
            AnciModePanel.Controls.Add(AnciModeSingle);
            AnciModePanel.Location = new System.Drawing.Point(2, 90);
            AnciModePanel.Name = "AnciModePanel";
            AnciModePanel.Size = new System.Drawing.Size(460, 18);
            AnciModePanel.TabIndex = 4;
            // 
            // AnciModeLabel
            // 
            AnciModeLabel.AutoSize = true;
            AnciModeLabel.Location = new System.Drawing.Point(6, 2);
            AnciModeLabel.Name = "AnciModeLabel";
            AnciModeLabel.Size = new System.Drawing.Size(65, 13);
            AnciModeLabel.TabIndex = 0;
            AnciModeLabel.Text = "ANCI Mode:";
            // 
            // AnciModeMulti
            // 
            AnciModeMulti.AutoSize = true;
            AnciModeMulti.Location = new System.Drawing.Point(96, 0);
            AnciModeMulti.Name = "AnciModeMulti";
            AnciModeMulti.Size = new System.Drawing.Size(68, 17);
            AnciModeMulti.TabIndex = 1;
            AnciModeMulti.TabStop = true;
            AnciModeMulti.Text = "Unlimited";
            AnciModeMulti.UseVisualStyleBackColor = true;
            AnciModeMulti.CheckedChanged += RadioButton_CheckedChanged;
            // 
            // AnciModeSingle
            // 
            AnciModeSingle.AutoSize = true;
            AnciModeSingle.Location = new System.Drawing.Point(232, 0);
            AnciModeSingle.Name = "AnciModeSingle";
            AnciModeSingle.Size = new System.Drawing.Size(162, 17);
            AnciModeSingle.TabIndex = 2;
            AnciModeSingle.TabStop = true;
            AnciModeSingle.Text = "One pipe support per support";
            AnciModeSingle.UseVisualStyleBackColor = true;
            AnciModeSingle.CheckedChanged += RadioButton_CheckedChanged;
            // 
            // OwnerConditionPanel
            // 
            OwnerConditionPanel.Controls.Add(OwnerCondition);
            OwnerConditionPanel.Controls.Add(RequireOwnerCondition);
            OwnerConditionPanel.Location = new System.Drawing.Point(2, 113);
            OwnerConditionPanel.Name = "OwnerConditionPanel";
            OwnerConditionPanel.Size = new System.Drawing.Size(460, 18);
            OwnerConditionPanel.TabIndex = 5;
            // 
            // RequireOwnerCondition
            // 
            RequireOwnerCondition.AutoSize = true;
            RequireOwnerCondition.Location = new System.Drawing.Point(9, 1);
            RequireOwnerCondition.Name = "RequireOwnerCondition";
            RequireOwnerCondition.Size = new System.Drawing.Size(194, 17);
            RequireOwnerCondition.TabIndex = 0;
            RequireOwnerCondition.Text = "Allow supports only in elements with";
            RequireOwnerCondition.UseVisualStyleBackColor = true;
            RequireOwnerCondition.CheckedChanged += RequireOwnerCondition_CheckedChanged;
            // 
            // OwnerCondition
            // 
            OwnerCondition.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            OwnerCondition.Location = new System.Drawing.Point(232, -1);
            OwnerCondition.Name = "OwnerCondition";
            OwnerCondition.Size = new System.Drawing.Size(224, 20);
            OwnerCondition.TabIndex = 1;
            OwnerCondition.TextChanged += OwnerCondition_TextChanged;
            // 
            // HierarchySettingsControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel3);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Controls.Add(HierarchyBox);
            Name = "HierarchySettingsControl";
            Size = new System.Drawing.Size(470, 140);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            HierarchyBox.ResumeLayout(false);
            AnciModePanel.ResumeLayout(false);
            AnciModePanel.PerformLayout();
            OwnerConditionPanel.ResumeLayout(false);
            OwnerConditionPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
