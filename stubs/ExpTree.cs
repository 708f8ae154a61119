// Stand-in for ExpTreeLib's ExpTree, the Windows shell-namespace folder tree. Here it is a
// TreeView of file-system folders: one root node, its subfolders loaded as nodes expand.
using System;
using System.IO;
using System.Windows.Forms;

namespace ExpTreeLib
{
	public class ExpTree : TreeView
	{
		public enum StartDir
		{
			Desktop
		}
		
		public delegate void ExpTreeNodeSelectedEventHandler(string SelPath, CShItem Item);
		
		public event ExpTreeNodeSelectedEventHandler ExpTreeNodeSelected;
		
		private CShItem rootItem;
		
		/// <summary>
		/// Desktop, the one start folder there is, roots the tree at the desktop folder.
		/// </summary>
		public StartDir StartUpDirectory
		{
			set { RootItem = CShItem.GetDeskTop(); }
		}
		
		public CShItem RootItem
		{
			get { return rootItem; }
			set
			{
				rootItem = value;
				Nodes.Clear();
				TreeNode root = NewNode(value);
				Nodes.Add(root);
				root.Expand();
			}
		}
		
		private static TreeNode NewNode(CShItem item)
		{
			TreeNode node = new TreeNode(item.DisplayName);
			node.Tag = item;
			// A placeholder child gives the node its expand button until its folders are read.
			node.Nodes.Add(new TreeNode());
			return node;
		}
		
		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
			{
				e.Node.Nodes.Clear();
				try
				{
					foreach (string dir in Directory.GetDirectories(((CShItem)e.Node.Tag).Path))
					{
						CShItem item = CShItem.GetCShItem(dir);
						if (item != null)
						{
							e.Node.Nodes.Add(NewNode(item));
						}
					}
				}
				catch (UnauthorizedAccessException)
				{
				}
			}
			base.OnBeforeExpand(e);
		}
		
		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			CShItem item = (CShItem)e.Node.Tag;
			if (item != null && ExpTreeNodeSelected != null)
			{
				ExpTreeNodeSelected(item.Path, item);
			}
		}
	}
}
