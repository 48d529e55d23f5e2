/*
 * A button that opens a menu of small-part settings for the connection point it is linked to.
 * SetLink stores the point and rebuilds the menu, which is also rebuilt each time it opens. The
 * menu lists, for each connector brick of the selected package, the active settings of its
 * category, but only when there are two or more. Picking an entry applies that setting to the
 * point.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.UserInterface;
using Dravarix.Base.Utils.Mathematics;
using Dravarix.Base.Utils.UserInterface;
using Dravarix.Core.Construction.ConnectionPoint;
using Dravarix.Core.Exceptions;
using Dravarix.Core.Interop.Pds;
using Dravarix.Core.Interop.WindowsForms;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Core.Construction.Steelwork.Connections;
using Dravarix.Core.Construction.Steelwork.SmallParts;
using Dravarix.Core.Listing;
using Dravarix.Base.Catalog.CatalogCollections.Smallparts;
using Dravarix.Base.Catalog.Dependency;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Core.Construction.Steelwork;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Catalog.Settings;
using Dravarix.Base.Catalog.Steelwork.SmallParts.Modifier;

namespace Dravarix.Core.Construction.UserInterface
{
    public class SteelPackageConfigButton : Button, IPmlControl
    {
        public bool Blocked { get; set; }

        private IContainer components;

        private ContextMenuStrip ContextMenu;

        private ConnectionPoint.IConnectionPoint Link { get; set; }

        public SteelPackageConfigButton()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Assigning the strip as ContextMenuStrip makes right-click open it as well; a left click
        /// opens it through This_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextMenu.SuspendLayout();
            this.SuspendLayout();
            //
            // ContextMenu
            //
            this.ContextMenu.Name = "ContextMenu";
            this.ContextMenuStrip = ContextMenu;
            this.ContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenu_Opening);
            this.Click += new System.EventHandler(this.This_Click);
            this.ContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public void RefreshControl()
        {
            // Example: one brick whose category has three active settings gives three items, so
            // the button is enabled; with no link, or only one item, it is disabled.
            Enabled = Link != null && ContextMenu.Items.Count > 1;
        }

        public void ConnectTo(PackageComboBox packages)
        {
            if (!CatalogConfiguration.UseFlexibleSmallParts)
            {
                Visible = false;
                // The combo box grows to end where the hidden button ended. Example: button at X
                // 300 and 25 wide, combo at X 100, so the new width is 225.
                packages.Size = new Size(Location.X + Width - packages.Location.X, packages.Height);
            }
        }

        public void SetLink(ConnectionPoint.IConnectionPoint link)
        {
            Link = link;
            // The menu must be rebuilt before RefreshControl, because RefreshControl reads its
            // item count.
            UpdateContextMenu();
            RefreshControl();
        }

        private void UpdateContextMenu()
        {
            // Without a link the old items are left in place; RefreshControl then disables the
            // button anyway.
            if (Link is null)
            {
                return;
            }

            ContextMenu.SuspendLayout();
            this.SuspendLayout();
            ContextMenu.Items.Clear();

            // A missing link data, package or brick list gives no bricks, and the menu ends up
            // empty.
            foreach (ConnectorBrick brick in Link?.Data?.SelectedPackage?.Bricks?.OfType<ConnectorBrick>() ?? Enumerable.Empty<ConnectorBrick>())
            {
                if (brick.Category is null)
                {
                    continue;
                }

                var settings = brick.Category.ConfiguredSmallParts.Where(c => c.Active).ToList();

                // A category with only one active setting offers no choice, so it adds no entries.
                if (settings.Count >= 2)
                {
                    // add a separator in front, but not at the start
                    if (ContextMenu.Items.Count > 0)
                    {
                        ContextMenu.Items.Add(new ToolStripSeparator());
                    }

                    // The currently selected end small part is checked so that the user sees the
                    // current choice.
                    SmallPartSetting selectedSetting = Link.Data.SelectedEndSmallPart;
                    foreach (var setting in settings)
                    {
                        ToolStripMenuItem item = new ToolStripMenuItem();
                        string name = setting.GetDescription();
                        string userCaption = setting.UserCaption.Value;
                        // The user caption, when present, is put in front of the generated
                        // description, joined by a dash.
                        if (userCaption != null && !string.IsNullOrEmpty(userCaption)) name = userCaption + " – " + name;
                        item.Text = name;
                        // The click handler reads the setting back from Tag.
                        item.Tag = setting;
                        item.Checked = setting.Equals(selectedSetting);
                        item.Click += new System.EventHandler(this.SmallPartSetting_Click);

                        ContextMenu.Items.Add(item);
                    }
                }
            }

            // This disables the button at once, without waiting for RefreshControl.
            if (ContextMenu.Items.Count < 2)
            {
                Enabled = false;
            }

            ContextMenu.ResumeLayout(true);
            this.ResumeLayout(true);
        }

        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Rebuilding on every open keeps the entries and check marks current; any error is
            // shown as a warning, and the menu still opens.
            ExceptionHandling.WarnAndIgnoreException(() => UpdateContextMenu());
        }


        private void This_Click(object sender, EventArgs e)
        {
            // Point (Width, 0) is in button coordinates, so the menu opens at the button's
            // top-right corner.
            this.ExecuteWithoutRefreshAndWithoutBlock(() => ContextMenuStrip.Show(this, new Point(Width, 0)));
        }

        private void SmallPartSetting_Click(object sender, EventArgs e)
        {
            // The chosen setting is applied to the linked point, and the controls are refreshed
            // afterwards.
            this.ExecuteAndRefresh(() => Link.ChooseSameWith((sender as ToolStripMenuItem).Tag as SmallPartSetting));
        }
    }
}
