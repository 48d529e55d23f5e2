/*
 * A tree view that shows a graph of option nodes, where one option node can appear under several
 * tree nodes, and marks each node's allowed state with a fore color, tooltip and check box image.
 * AddNodes builds tree nodes recursively and records both directions of the mapping in TreeDict
 * and OptionDict, then repaints. A state-image click, the space key or AfterCheck calls
 * SwitchState, which changes IsEnabled on option nodes and repaints the affected tree nodes with
 * children before parents. The Is methods read the color back, so a parent's repaint depends on
 * its children having been repainted first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Catalog.Settings;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Tools.WindowsForms
{
	public class MultiTreeView : TreeView, ISettingControl
	{

		/// <summary>
		/// UNCHECKED stays 0; with CHECKED and MIXED it indexes the three StateImageList images in
		/// the order CreateImages adds them.
		/// </summary>
		private readonly int UNCHECKED;
		private readonly int CHECKED = 1;
		private readonly int MIXED = 2;
		private System.ComponentModel.IContainer components;
		private ElementIconCache IconCache;
		private ImageList ElementTypeIcons;

		public MultiTreeView()
		{
			InitializeComponent();
			// CreateImages passes components to the new ImageList, so InitializeComponent has to
			// run first.
			CreateImages();
		}

		private byte[] MissingPicByteArray { get; set; }

		/// <summary>
		/// An option node reached through several parents gets one tree node per path, so
		/// OptionDict keeps a list per option node while TreeDict maps each tree node back to a
		/// single option node.
		/// </summary>
		public System.Collections.Generic.Dictionary<TreeNode, IOptionNode> TreeDict { get; private set; }
			= new System.Collections.Generic.Dictionary<TreeNode, IOptionNode>();

		public Dictionary<IOptionNode, IList<TreeNode>> OptionDict { get; private set; }
			= new Dictionary<IOptionNode, IList<TreeNode>>();

		public bool Blocked { get; set; }

		/// <summary>
		/// When true, AllowEnabling asks for confirmation before enabling any option node whose
		/// IsEnabled default is false.
		/// </summary>
		public bool AskForSpecialItems { get; set; }

		public Image MissingPic
		{
			set
			{
				// The value is typed Image, so the MemoryStream overload encodes it; IsMissingPic
				// compares later pictures against these bytes.
				MissingPicByteArray = GetByteArray(value);
			}
		}

		public void Clear()
		{
			Nodes.Clear();
			TreeDict = new Dictionary<TreeNode, IOptionNode>();
			OptionDict = new Dictionary<IOptionNode, IList<TreeNode>>();
		}

		public void AddNodes(ICollection<IOptionNode> nodes)
		{
			// Only top-level nodes are filtered here; CreateTreeNodeFor adds every child without
			// this check.
			foreach (var node in nodes.Where(n => PasskeySettings.IsUnlocked(n)))
			{
				Nodes.Add(CreateTreeNodeFor(node));
			}
			RepaintAll();
		}

		public void RefreshControl()
		{
			RepaintAll();
		}

		public void RepaintAll()
		{
			RepaintNodes(TreeDict.Keys);
		}

		public Bitmap[] GetPicturesOf(TreeNode node, int maxCount)
		{
			// If the node and its subtree give no picture, this falls back to the nearest picture
			// function found from the node itself upward.
			var pics = GetPicturesOf(TreeDict[node], maxCount);
			if (pics.Length != 0) return pics;

			var parentPicture = GetParentPicture(node);
			if (parentPicture == null) return new Bitmap[0];

			return new Bitmap[] { parentPicture };
		}

		/// <summary>
		/// Takes the node's own picture unless it equals MissingPic, then at most one picture per
		/// child, each found recursively with a limit of 1, dropping byte-identical duplicates.
		/// Example with maxCount 2: own picture A, first child gives A again (skipped), second
		/// child gives B, result [A, B].
		/// </summary>
		private Bitmap[] GetPicturesOf(IOptionNode node, int maxCount)
		{
			if (maxCount == 0) return new Bitmap[0];

			var pics = new List<Bitmap>();

			if (node.Content.GetPictureFuncOrNull != null)
			{
				var pic = node.Content.GetPictureFuncOrNull.Invoke();
				if (!IsMissingPic(GetByteArray(pic)))
					pics.Add(pic);
			}

			foreach (IOptionNode child in node.Children)
			{
				if (pics.Count >= maxCount)
					break;
				var picsOfChild = GetPicturesOf(child, 1);
				if (picsOfChild.Length != 0)
				{
					Bitmap picOfChild = picsOfChild[0];
					byte[] newByteArray = GetByteArray(picOfChild);

					if (!pics.Select(p => GetByteArray(p)).Any(ba => ba.SequenceEqual(newByteArray))
						&& !IsMissingPic(newByteArray))
					{
						pics.Add(picOfChild);
					}

					if (pics.Count >= maxCount)
						break;
				}
			}
			return pics.ToArray();
		}

		private bool IsMissingPic(byte[] byteArray)
		{
			return MissingPicByteArray != null && MissingPicByteArray.SequenceEqual(byteArray);
		}

		private byte[] GetByteArray(Bitmap bmp)
		{
			ImageConverter converter = new ImageConverter();
			return (byte[])converter.ConvertTo(bmp, typeof(byte[]));
		}

		private byte[] GetByteArray(Image image)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				image.Save(stream, image.RawFormat);
				return stream.ToArray();
			}
		}

		/// <summary>
		/// Walks TreeNode.Parent upward and returns null once past the root when no picture
		/// function was found.
		/// </summary>
		private Bitmap GetParentPicture(TreeNode parent)
		{
			if (parent == null)
				return null;

			if (TreeDict[parent].Content.GetPictureFuncOrNull == null)
				return GetParentPicture(parent.Parent);

			else
				return TreeDict[parent].Content.GetPictureFuncOrNull.Invoke();
		}

		private void CreateImages()
		{
			StateImageList = new ImageList(components)
			{
				ImageSize = new Size(16, 16),
				TransparentColor = System.Drawing.Color.Magenta,
			};
			// CheckBoxState values 1, 5 and 9 are the unchecked, checked and mixed normal states,
			// giving images 0, 1 and 2.
			for (int i = 0; i < 3; i++)
			{
				int imageIndex;
				switch (i)
				{
					case 2:
						imageIndex = 9;
						break;
					case 1:
						imageIndex = 5;
						break;
					case 0:
					default:
						imageIndex = 1;
						break;
				}
				CheckBoxState state = (CheckBoxState)imageIndex;

				Bitmap fullSizeImage = new Bitmap(16, 16);
				Rectangle imageRectangle = new Rectangle(0, 0, fullSizeImage.Width, fullSizeImage.Height);
				using (Graphics canvas = Graphics.FromImage(fullSizeImage))
				{
					canvas.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					// Drawn one pixel down inside the 16x16 bitmap.
					CheckBoxRenderer.DrawCheckBox(canvas, new Point(0, 1), state);
				}
				StateImageList.Images.Add(fullSizeImage);
			}
		}

		private TreeNode CreateTreeNodeFor(IOptionNode optionNode)
		{
			TreeNode treeNode = new TreeNode(optionNode.Content.Caption);
			// Registered before recursing, so a child's entries exist as soon as it is created.
			AddToDicts(treeNode, optionNode);

			treeNode.ImageKey = LoadElementIcon(optionNode);
			treeNode.SelectedImageKey = treeNode.ImageKey;

			foreach (var child in optionNode.Children)
			{
				treeNode.Nodes.Add(CreateTreeNodeFor(child));
			}

			return treeNode;
		}

		private string LoadElementIcon(IOptionNode node)
		{
			string key;
			var element = node.Content as ElementsOptionContent;
			// A leaf whose content is ElementsOptionContent gets "SEXT"; any other node gets
			// "SELE".
			if (element != null && !node.Children.Any())
			{
				key = "SEXT";
			}
			else
			{
				key = "SELE";
			}

			// Each key is fetched from IconCache only once and then shared by every node using it.
			if (!ElementTypeIcons.Images.ContainsKey(key))
			{
				ElementTypeIcons.Images.Add(key, IconCache.GetImage(key));
			}

			return key;
		}

		private void AddToDicts(TreeNode treeNode, IOptionNode optionNode)
		{
			TreeDict[treeNode] = optionNode;

			if (!OptionDict.ContainsKey(optionNode))
			{
				OptionDict[optionNode] = new List<TreeNode>();
			}
			OptionDict[optionNode].Add(treeNode);
		}

		/// <summary>
		/// Repaints leaves first, then repeatedly any node whose child nodes are no longer waiting
		/// in the list, so RepaintNode reads finished child colors. Children outside the given list
		/// are not waited for. Example: for root R with children A (leaf) and B (with leaf C), the
		/// order is A, C, B, R.
		/// </summary>
		private void RepaintNodes(IEnumerable<TreeNode> nodes)
		{
			var workOrder = nodes.ToList();

			// first handle all that do not have child-Nodes
			for (int i = 0; i < workOrder.Count; i++)
			{
				if (workOrder[i].Nodes.Count <= 0)
				{
					RepaintNode(workOrder[i]);
					workOrder.Remove(workOrder[i]);
					// Step back because Remove shifted the next item into slot i.
					i--;
				}
			}

			while (workOrder.Count > 0)
			{
				for (int i = 0; i < workOrder.Count; i++)
				{
					if (!workOrder[i].Nodes.OfType<TreeNode>().Intersect(workOrder).Any())
					{
						RepaintNode(workOrder[i]);
						workOrder.Remove(workOrder[i]);
						i--;
					}
				}
			}
		}

		private void RepaintNode(TreeNode node)
		{
			IOptionNode optionNode = TreeDict[node];
			// Forbidden when the node has parents and the parent rule fails: with NeedsAllParents
			// every parent must be IsAllowed, otherwise at least one.
			if ((optionNode.Parents.Any())
				&& !(optionNode.NeedsAllParents && optionNode.Parents.All(p => p.IsAllowed))
				&& !(!optionNode.NeedsAllParents && optionNode.Parents.Any(p => p.IsAllowed)))
			{
				SetForbidden(node);
			}
			else if (!optionNode.IsEnabled)
			{
				SetDisabled(node);
			}
			else
			{
				// A node with no children passes All and counts as enabled. Example: children
				// green and gray give mixed-enabled; green and red give mixed.
				if (node.Nodes.OfType<TreeNode>().All(n => IsEnabled(n)))
				{
					SetEnabled(node);
				}
				else if (node.Nodes.OfType<TreeNode>().All(n => IsForbidden(n) || IsDisabled(n)))
				{
					SetEmpty(node);
				}
				else if (node.Nodes.OfType<TreeNode>().All(n => IsForbidden(n) || IsEnabled(n) || IsMixedEnabled(n)))
				{
					SetMixedEnabled(node);
				}
				else
				{
					SetMixed(node);
				}
			}
		}

		private void ElementTree_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Each handler reports and swallows exceptions so an error does not escape the event.
			ExceptionHandling.WarnAndIgnoreException(() =>
			{
				SwitchState(e.Node);
			}, "Unhandled Exception");
		}

		private void ElementTree_KeyPress(object sender, KeyPressEventArgs e)
		{
			ExceptionHandling.WarnAndIgnoreException(() =>
			{
				if (e.KeyChar == ' ') SwitchState(SelectedNode);
			}, "Unhandled Exception");
		}

		private void ElementTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			ExceptionHandling.WarnAndIgnoreException(() =>
			{
				// Only clicks on the check box image count; a right click always disables.
				if (HitTest(e.X, e.Y).Location != TreeViewHitTestLocations.StateImage) return;
				SwitchState(e.Node, e.Button == MouseButtons.Right);
			}, "Unhandled Exception");
		}

		private void SwitchState(TreeNode treeNode, bool forceDisable = false)
		{
			ExceptionHandling.WarnAndIgnoreException(() =>
			{
				IOptionNode node = TreeDict[treeNode];
				bool enableChildren = false;

				// Enabled or mixed-enabled nodes, or a forced disable, switch off; mixed or empty
				// ask to enable the whole subtree; forbidden does nothing; a disabled node is
				// enabled if AllowEnabling agrees.
				if (forceDisable || IsEnabled(treeNode) || IsMixedEnabled(treeNode))
				{
					node.IsEnabled.Value = false;
				}
				else if (IsMixed(treeNode) || IsEmpty(treeNode))
				{
					if (DialogResult.Yes == MessageBox.Show(
						"Shall all elements below " + treeNode.Text + " be enabled?",
						"Enable All?",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button2))
					{
						// Declining here returns before any option node is changed.
						if (!AllowEnabling(node)) return;

						node.IsEnabled.Value = true;

						enableChildren = true;
					}
					else
					{
						return;
					}
				}
				else if (IsForbidden(treeNode))
				{
					return;
				}
				else
				{
					if (AllowEnabling(node))
					{ node.IsEnabled.Value = true; }
				}

				// Collects every option node whose display may change: the node, all its
				// descendants and later all ancestors; the hash sets keep shared nodes from being
				// visited twice.
				var parentsOfChildren = new HashSet<IOptionNode>() { node };
				var childrenOfParents = new HashSet<IOptionNode>(node.Children);

				while (childrenOfParents.Count > 0)
				{
					IOptionNode child = childrenOfParents.First();

					childrenOfParents.Remove(child);

					parentsOfChildren.Add(child);

					// Each descendant gets its own AllowEnabling prompt, so some may stay
					// disabled.
					if (enableChildren && AllowEnabling(child))
						child.IsEnabled.Value = true;

					childrenOfParents.UnionWith(child.Children);
				}

				var parentsOfFocus = new HashSet<IOptionNode>();
				parentsOfFocus.UnionWith(node.Parents);

				if (enableChildren) // then there may be a chance to get an independent parent-path
					parentsOfFocus.UnionWith(parentsOfChildren.SelectMany(p => p.Parents));

				while (parentsOfFocus.Count > 0)
				{
					var parent = parentsOfFocus.First();
					parentsOfFocus.Remove(parent);
					parentsOfChildren.Add(parent);
					parentsOfFocus.UnionWith(parent.Parents);
				}

				// Option nodes without tree nodes, such as ones never added, are skipped before
				// looking up their tree nodes.
				RepaintNodes(parentsOfChildren.Where(p => OptionDict.ContainsKey(p)).SelectMany(p => OptionDict[p]));
			}, "Unhandled Exception");
		}

		private bool AllowEnabling(IOptionNode node)
		{
			// No prompt when asking is off or the node is enabled by default.
			if (!AskForSpecialItems || node.IsEnabled.DefaultValue) return true;

			return DialogResult.Yes == MessageBox.Show(
				"The items of »" + node.Content.Caption + "« are non-standard "
					+ DravarixAddin.Customer + " Items. "
					+ "Please review availability with your " + DravarixAddin.Customer + " Account Manager. Use of this part in E3D does "
					+ "not guarantee final delivery of item.\n\n"
					+ "Are you sure to enable this item?",
				"Enable Special Items?",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);
		}

		/// <summary>
		/// The fore color is the only record of a node's state; each Set method below writes the
		/// color these checks read.
		/// </summary>
		private bool IsForbidden(TreeNode node)
		{
			return node.ForeColor == Color.Gray;
		}

		private bool IsDisabled(TreeNode node)
		{
			return node.ForeColor == Color.Red;
		}


		private bool IsEmpty(TreeNode node)
		{
			return node.ForeColor == Color.Purple;
		}

		private bool IsMixed(TreeNode node)
		{
			return node.ForeColor == Color.Blue;
		}

		private bool IsMixedEnabled(TreeNode node)
		{
			return node.ForeColor == Color.Black;
		}

		private bool IsEnabled(TreeNode node)
		{
			return node.ForeColor == Color.Green;
		}

		private void SetForbidden(TreeNode node)
		{
			node.ForeColor = Color.Gray;
			node.ToolTipText = "Item is not allowed, since item above is not allowed.";
			// Forbidden and disabled nodes show the unchecked box; empty, mixed and mixed-enabled
			// show the mixed box.
			node.StateImageIndex = UNCHECKED;
		}

		private void SetDisabled(TreeNode node)
		{
			node.ForeColor = Color.Red;
			node.ToolTipText = "Item is not allowed";
			node.StateImageIndex = UNCHECKED;
		}

		private void SetEmpty(TreeNode node)
		{
			node.ForeColor = Color.Purple;
			node.ToolTipText = "No item below is allowed.";
			node.StateImageIndex = MIXED;
		}

		private void SetMixed(TreeNode node)
		{
			node.ForeColor = Color.Blue;
			node.ToolTipText = "Some items below are not allowed.";
			node.StateImageIndex = MIXED;
		}

		private void SetMixedEnabled(TreeNode node)
		{
			node.ForeColor = Color.Black;
			node.ToolTipText = "Some items below are not allowed due to settings in other parts of the tree.";
			node.StateImageIndex = MIXED;
		}

		private void SetEnabled(TreeNode node)
		{
			node.ForeColor = Color.Green;
			node.ToolTipText = "Item is allowed.";
			node.StateImageIndex = CHECKED;
		}

		/// <param name="disposing">true bei regulärem disposing, sonst false.</param>
		protected override void Dispose(bool disposing)
		{
			// components owns the image lists and IconCache created in InitializeComponent.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ElementTypeIcons = new System.Windows.Forms.ImageList(this.components);
			this.IconCache = new Dravarix.Base.Tools.WindowsForms.ElementIconCache(this.components);
			// 
			// ElementTypeIcons
			// 
			this.ElementTypeIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ElementTypeIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.ElementTypeIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// IconCache
			// 
			this.IconCache.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// ElementTree
			// 
			this.HideSelection = false;
			this.ImageIndex = 0;
			this.ImageList = this.ElementTypeIcons;
			this.SelectedImageIndex = 0;
			this.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.ElementTree_AfterCheck);
			this.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.ElementTree_NodeMouseClick);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ElementTree_KeyPress);

		}
	}
}
