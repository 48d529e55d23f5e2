namespace Dravarix.Core.Interop.WindowsForms.ElementsList
{
    partial class ElementsList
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
            this.components = new System.ComponentModel.Container();
            this.ItemList = new System.Windows.Forms.ListView();
            this.IconList = new System.Windows.Forms.ImageList(this.components);
            this.ToolStrip = new Dravarix.Base.Addin.UserInterface.ClickThroughToolStrip();
            this.AddCe = new System.Windows.Forms.ToolStripButton();
            this.AddInput = new System.Windows.Forms.ToolStripButton();
            this.AddFile = new System.Windows.Forms.ToolStripButton();
            this.AddDrawlist = new System.Windows.Forms.ToolStripButton();
            this.Edit = new System.Windows.Forms.ToolStripButton();
            this.RemoveSelected = new System.Windows.Forms.ToolStripButton();
            this.RemoveAll = new System.Windows.Forms.ToolStripButton();
            this.AddFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.IconCache = new Dravarix.Core.Interop.WindowsForms.Icons.ElementTypeIconCache(this.components);
            this.ToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // ItemList
            // 
            this.ItemList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ItemList.FullRowSelect = true;
            this.ItemList.GridLines = true;
            this.ItemList.HideSelection = false;
            this.ItemList.Location = new System.Drawing.Point(0, 0);
            this.ItemList.Name = "ItemList";
            this.ItemList.Size = new System.Drawing.Size(192, 101);
            this.ItemList.SmallImageList = this.IconList;
            this.ItemList.TabIndex = 0;
            this.ItemList.UseCompatibleStateImageBehavior = false;
            this.ItemList.View = System.Windows.Forms.View.Details;
            this.ItemList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
            this.ItemList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ItemList_ItemSelectionChanged);
            this.ItemList.DoubleClick += new System.EventHandler(this.ItemList_DoubleClick);
            // 
            // IconList
            // 
            this.IconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.IconList.ImageSize = new System.Drawing.Size(16, 16);
            this.IconList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ToolStrip
            // 
            this.ToolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddCe,
            this.AddInput,
            this.AddFile,
            this.AddDrawlist,
            this.Edit,
            this.RemoveSelected,
            this.RemoveAll});
            this.ToolStrip.Location = new System.Drawing.Point(0, 101);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Size = new System.Drawing.Size(192, 25);
            this.ToolStrip.TabIndex = 1;
            this.ToolStrip.Text = "clickThroughToolStrip1";
            // 
            // AddCe
            // 
            this.AddCe.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddCe.Image = global::Dravarix.Core.Interop.Properties.Resources.addce;
            this.AddCe.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AddCe.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddCe.Name = "AddCe";
            this.AddCe.Size = new System.Drawing.Size(23, 22);
            this.AddCe.Text = "Add CE";
            this.AddCe.Click += new System.EventHandler(this.AddCe_Click);
            // 
            // AddInput
            // 
            this.AddInput.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddInput.Image = global::Dravarix.Core.Interop.Properties.Resources.addinput;
            this.AddInput.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AddInput.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddInput.Name = "AddInput";
            this.AddInput.Size = new System.Drawing.Size(23, 22);
            this.AddInput.Text = "Add Input";
            this.AddInput.Click += new System.EventHandler(this.AddInput_Click);
            // 
            // AddFile
            // 
            this.AddFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddFile.Image = global::Dravarix.Core.Interop.Properties.Resources.addfile;
            this.AddFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AddFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddFile.Name = "AddFile";
            this.AddFile.Size = new System.Drawing.Size(23, 22);
            this.AddFile.Text = "Add File";
            this.AddFile.Click += new System.EventHandler(this.AddFile_Click);
            // 
            // AddDrawlist
            // 
            this.AddDrawlist.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddDrawlist.Image = global::Dravarix.Core.Interop.Properties.Resources.addrawlist;
            this.AddDrawlist.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AddDrawlist.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddDrawlist.Name = "AddDrawlist";
            this.AddDrawlist.Size = new System.Drawing.Size(23, 22);
            this.AddDrawlist.Text = "Add Drawlist";
            this.AddDrawlist.Click += new System.EventHandler(this.AddDrawlist_Click);
            // 
            // Edit
            // 
            this.Edit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Edit.Image = global::Dravarix.Core.Interop.Properties.Resources.edit;
            this.Edit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Edit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Edit.Name = "Edit";
            this.Edit.Size = new System.Drawing.Size(23, 22);
            this.Edit.Text = "Edit";
            this.Edit.Click += new System.EventHandler(this.Edit_Click);
            // 
            // RemoveSelected
            // 
            this.RemoveSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RemoveSelected.Image = global::Dravarix.Core.Interop.Properties.Resources.remove;
            this.RemoveSelected.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.RemoveSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RemoveSelected.Name = "RemoveSelected";
            this.RemoveSelected.Size = new System.Drawing.Size(23, 22);
            this.RemoveSelected.Text = "Remove Selected";
            this.RemoveSelected.Click += new System.EventHandler(this.RemoveSelected_Click);
            // 
            // RemoveAll
            // 
            this.RemoveAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RemoveAll.Image = global::Dravarix.Core.Interop.Properties.Resources.removeall;
            this.RemoveAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.RemoveAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RemoveAll.Name = "RemoveAll";
            this.RemoveAll.Size = new System.Drawing.Size(23, 22);
            this.RemoveAll.Text = "Remove All";
            this.RemoveAll.Click += new System.EventHandler(this.RemoveAll_Click);
            // 
            // AddFileDialog
            // 
            this.AddFileDialog.FileName = "Elements.txt";
            this.AddFileDialog.Title = "Open file with element names to be added.";
            // 
            // IconCache
            // 
            this.IconCache.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // ElementsList
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ToolStrip);
            this.Controls.Add(this.ItemList);
            this.Name = "ElementsList";
            this.Size = new System.Drawing.Size(192, 126);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.ListView ItemList;
        private Dravarix.Base.Addin.UserInterface.ClickThroughToolStrip ToolStrip;
        private System.Windows.Forms.ToolStripButton AddCe;
        private System.Windows.Forms.ToolStripButton AddInput;
        private System.Windows.Forms.ToolStripButton AddFile;
        private System.Windows.Forms.ToolStripButton AddDrawlist;
        private System.Windows.Forms.ToolStripButton Edit;
        private System.Windows.Forms.ToolStripButton RemoveSelected;
        private System.Windows.Forms.ToolStripButton RemoveAll;
        private System.Windows.Forms.OpenFileDialog AddFileDialog;
        private System.Windows.Forms.ImageList IconList;
        private Dravarix.Core.Interop.WindowsForms.Icons.ElementTypeIconCache IconCache;
    }
}
