/*
 * A Windows Forms window that searches a chosen drive for files and folders whose names match a
 * wildcard pattern, and lists what it finds. The Go button, or Enter in the name box, copies the
 * drive and pattern into fields, clears the list and starts a background worker thread. That
 * worker first searches the drive root and then each subdirectory, depth-first. Every label and
 * list change the worker makes goes through a self-invoking helper that marshals it onto the UI
 * thread with Invoke. Selecting a result re-roots the explorer tree and fills the metadata panel,
 * and a right-click menu acts on the focused result. A new search, or disposing the form, first
 * ends any search that is still running.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using ExpTreeLib;
using Shell32;
using Microsoft.VisualBasic;



namespace RenreNor
{
	/// <summary>
	/// The fields below are the state the UI thread and the search worker share. The UI thread
	/// writes them before it starts the worker, and the worker reads them from then on.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		#region "Variables"
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem LargeIconsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SmallIconsToolStripMenuItem;
		private ToolStripMenuItem exitToolStripMenuItem1;
		private ToolStrip MainToolBar;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private ExpTreeLib.ExpTree treeView1;
		private System.Windows.Forms.ToolStripLabel tb_l_selectdrive;
		private System.Windows.Forms.ListView lv1;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBox1;
		private System.Windows.Forms.ToolStripLabel tb_l_FileName;
		private System.Windows.Forms.ToolStripTextBox tb_t_FileName;
		private System.Windows.Forms.ToolStripButton tb_b_go;
		private System.Windows.Forms.ToolStripMenuItem listToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpTopicsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem caldaRexOnlineToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tileToolStripMenuItem;
		private System.Windows.Forms.PictureBox AdPicture;
		private System.Windows.Forms.Panel StatusPanel;
		private System.Windows.Forms.PictureBox StatusPicture;
		private System.Windows.Forms.Label Found;
		private System.Windows.Forms.Label SearchedDirs;
		private System.Windows.Forms.Label CurrentDir;
		private System.Windows.Forms.Panel FileMetaData;
		private System.Windows.Forms.Label lblFileName;
		private System.Windows.Forms.Label lblDCreated;
		private System.Windows.Forms.Label lblDModified;
		private System.Windows.Forms.Label lblFileSize;
		private System.Windows.Forms.Label lblFileExt;
		private System.Windows.Forms.Label lblDLAccessed;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem lv_OpenMenuItem;
		private System.Windows.Forms.ToolStripMenuItem lv_ExploreMenuItem;
		private System.Windows.Forms.ToolStripMenuItem lv_CopyMenuItem;
		private System.Windows.Forms.ToolStripMenuItem lv_CutMenuItem;
		private System.Windows.Forms.ToolStripMenuItem lv_DeleteMenuItem;
		
		/// <summary>
		/// Root path taken from the drive combo, such as C:\; read only by StartSearch on the
		/// worker thread.
		/// </summary>
		private string drive;
		/// <summary>
		/// The wildcard pattern, such as wmp*.*, passed unchanged down the whole directory
		/// recursion.
		/// </summary>
		private string filename;
		/// <summary>
		/// Count of subdirectories visited. It is reset to 0 on the UI thread for each search and
		/// raised on the worker thread.
		/// </summary>
		private int dircount;
		/// <summary>
		/// Result count. Apart from the reset in the Go handler, it changes only inside
		/// AddItemToView on the UI thread, so it needs no locking.
		/// </summary>
		private int foundcount;
		private string curdir;
		private System.Windows.Forms.Button btn_stopsearch;
		private System.Windows.Forms.ToolStripButton t_b_HomeTree;
		private System.Windows.Forms.ToolStripButton tls_b_stop;
		/// <summary>
		/// The latest search worker, replaced on every Go. AbortSearch, both stop controls and
		/// Dispose inspect it.
		/// </summary>
		private Thread SearchThread;

		#endregion
		
		#region "Other"
		
		#region "Cleanup"
		
		/// <summary>
		/// The context menu was created with the components container, so disposing that container
		/// releases the menu as well.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) 
			{
				// A running search needs the form for its updates, so it ends first.
				AbortSearch();
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion
		#region "Generated (Mostly) Code"
		
		/// <summary>
		/// Builds the layout: menu and toolbar across the top, the explorer tree on the left and
		/// the result list in the middle. The right panel stacks the status panel, the metadata
		/// panel and the logo picture. Both panels start hidden: the Go handler shows the status
		/// panel and selecting a result shows the metadata panel.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.LargeIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SmallIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.listToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpTopicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.caldaRexOnlineToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MainToolBar = new System.Windows.Forms.ToolStrip();
			this.tb_l_selectdrive = new System.Windows.Forms.ToolStripLabel();
			this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
			this.tb_l_FileName = new System.Windows.Forms.ToolStripLabel();
			this.tb_t_FileName = new System.Windows.Forms.ToolStripTextBox();
			this.tb_b_go = new System.Windows.Forms.ToolStripButton();
			this.t_b_HomeTree = new System.Windows.Forms.ToolStripButton();
			this.tls_b_stop = new System.Windows.Forms.ToolStripButton();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.treeView1 = new ExpTreeLib.ExpTree();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.lv1 = new System.Windows.Forms.ListView();
			this.FileMetaData = new System.Windows.Forms.Panel();
			this.lblDLAccessed = new System.Windows.Forms.Label();
			this.lblDCreated = new System.Windows.Forms.Label();
			this.lblDModified = new System.Windows.Forms.Label();
			this.lblFileSize = new System.Windows.Forms.Label();
			this.lblFileExt = new System.Windows.Forms.Label();
			this.lblFileName = new System.Windows.Forms.Label();
			this.StatusPanel = new System.Windows.Forms.Panel();
			this.CurrentDir = new System.Windows.Forms.Label();
			this.Found = new System.Windows.Forms.Label();
			this.SearchedDirs = new System.Windows.Forms.Label();
			this.StatusPicture = new System.Windows.Forms.PictureBox();
			this.AdPicture = new System.Windows.Forms.PictureBox();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.lv_OpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lv_ExploreMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lv_CopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lv_CutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lv_DeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.btn_stopsearch = new System.Windows.Forms.Button();
			this.menuStrip1.SuspendLayout();
			this.MainToolBar.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.FileMetaData.SuspendLayout();
			this.StatusPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.StatusPicture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AdPicture)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.viewToolStripMenuItem,
			this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(620, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.exitToolStripMenuItem1});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// exitToolStripMenuItem1
			// 
			this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
			this.exitToolStripMenuItem1.Size = new System.Drawing.Size(103, 22);
			this.exitToolStripMenuItem1.Text = "Exit";
			this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem1_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.LargeIconsToolStripMenuItem,
			this.SmallIconsToolStripMenuItem,
			this.listToolStripMenuItem,
			this.tileToolStripMenuItem});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
			this.viewToolStripMenuItem.Text = "View";
			// 
			// LargeIconsToolStripMenuItem
			// 
			this.LargeIconsToolStripMenuItem.Name = "LargeIconsToolStripMenuItem";
			this.LargeIconsToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
			this.LargeIconsToolStripMenuItem.Text = "Large Icons";
			this.LargeIconsToolStripMenuItem.Click += new System.EventHandler(this.LargeIconsToolStripMenuItem_Click);
			// 
			// SmallIconsToolStripMenuItem
			// 
			this.SmallIconsToolStripMenuItem.Name = "SmallIconsToolStripMenuItem";
			this.SmallIconsToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
			this.SmallIconsToolStripMenuItem.Text = "Small Icons";
			this.SmallIconsToolStripMenuItem.Click += new System.EventHandler(this.SmallIconsToolStripMenuItem_Click);
			// 
			// listToolStripMenuItem
			// 
			this.listToolStripMenuItem.Name = "listToolStripMenuItem";
			this.listToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
			this.listToolStripMenuItem.Text = "List";
			this.listToolStripMenuItem.Click += new System.EventHandler(this.listToolStripMenuItem_Click);
			// 
			// tileToolStripMenuItem
			// 
			this.tileToolStripMenuItem.Name = "tileToolStripMenuItem";
			this.tileToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
			this.tileToolStripMenuItem.Text = "Tile";
			this.tileToolStripMenuItem.Click += new System.EventHandler(this.tileToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.helpTopicsToolStripMenuItem,
			this.caldaRexOnlineToolStripMenuItem1,
			this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// helpTopicsToolStripMenuItem
			// 
			this.helpTopicsToolStripMenuItem.Name = "helpTopicsToolStripMenuItem";
			this.helpTopicsToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
			this.helpTopicsToolStripMenuItem.Text = "HelpTopics";
			this.helpTopicsToolStripMenuItem.Click += new System.EventHandler(this.helpTopicsToolStripMenuItem_Click);
			// 
			// caldaRexOnlineToolStripMenuItem1
			// 
			this.caldaRexOnlineToolStripMenuItem1.Name = "caldaRexOnlineToolStripMenuItem1";
			this.caldaRexOnlineToolStripMenuItem1.Size = new System.Drawing.Size(185, 22);
			this.caldaRexOnlineToolStripMenuItem1.Text = "CaldaRex Online";
			this.caldaRexOnlineToolStripMenuItem1.Click += new System.EventHandler(this.caldaRexOnlineToolStripMenuItem1_Click);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// MainToolBar
			// 
			this.MainToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tb_l_selectdrive,
			this.toolStripComboBox1,
			this.tb_l_FileName,
			this.tb_t_FileName,
			this.tb_b_go,
			this.t_b_HomeTree,
			this.tls_b_stop});
			this.MainToolBar.Location = new System.Drawing.Point(0, 24);
			this.MainToolBar.Name = "MainToolBar";
			this.MainToolBar.Size = new System.Drawing.Size(620, 25);
			this.MainToolBar.TabIndex = 1;
			this.MainToolBar.Text = "toolStrip1";
			// 
			// tb_l_selectdrive
			// 
			this.tb_l_selectdrive.Name = "tb_l_selectdrive";
			this.tb_l_selectdrive.Size = new System.Drawing.Size(74, 22);
			this.tb_l_selectdrive.Text = "Select Drive : ";
			// 
			// toolStripComboBox1
			// 
			this.toolStripComboBox1.Name = "toolStripComboBox1";
			this.toolStripComboBox1.Size = new System.Drawing.Size(121, 25);
			this.toolStripComboBox1.Text = "Select a Drive";
			this.toolStripComboBox1.ToolTipText = "Select a Drive";
			// 
			// tb_l_FileName
			// 
			this.tb_l_FileName.Name = "tb_l_FileName";
			this.tb_l_FileName.Size = new System.Drawing.Size(63, 22);
			this.tb_l_FileName.Text = "File Name : ";
			// 
			// tb_t_FileName
			// 
			this.tb_t_FileName.Name = "tb_t_FileName";
			this.tb_t_FileName.Size = new System.Drawing.Size(100, 25);
			this.tb_t_FileName.TextBox.MinimumSize = new System.Drawing.Size(100, 0);
			this.tb_t_FileName.ToolTipText = "Enter File Name";
			this.tb_t_FileName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_t_FileName_KeyDown);
			// 
			// tb_b_go
			// 
			this.tb_b_go.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tb_b_go.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tb_b_go.Image = ((System.Drawing.Image)(resources.GetObject("tb_b_go.Image")));
			this.tb_b_go.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tb_b_go.Name = "tb_b_go";
			this.tb_b_go.Size = new System.Drawing.Size(23, 22);
			this.tb_b_go.Text = "Go";
			this.tb_b_go.Click += new System.EventHandler(this.tb_b_go_Click);
			// 
			// t_b_HomeTree
			// 
			this.t_b_HomeTree.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.t_b_HomeTree.Image = global::RenreNor.Properties.Resources.homepage1;
			this.t_b_HomeTree.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.t_b_HomeTree.Name = "t_b_HomeTree";
			this.t_b_HomeTree.Size = new System.Drawing.Size(23, 22);
			this.t_b_HomeTree.ToolTipText = "Show Home System Tree";
			this.t_b_HomeTree.Click += new System.EventHandler(this.t_b_HomeTree_Click);
			// 
			// tls_b_stop
			// 
			this.tls_b_stop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tls_b_stop.Image = global::RenreNor.Properties.Resources.x_1_;
			this.tls_b_stop.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tls_b_stop.Name = "tls_b_stop";
			this.tls_b_stop.Size = new System.Drawing.Size(23, 22);
			this.tls_b_stop.Text = "Stop Search";
			this.tls_b_stop.Click += new System.EventHandler(this.tls_b_stop_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 49);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.treeView1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			this.splitContainer1.Size = new System.Drawing.Size(620, 457);
			this.splitContainer1.SplitterDistance = 149;
			this.splitContainer1.TabIndex = 2;
			// 
			// treeView1
			// 
			this.treeView1.AllowDrop = true;
			this.treeView1.Cursor = System.Windows.Forms.Cursors.Default;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.ShowRootLines = false;
			this.treeView1.Size = new System.Drawing.Size(147, 455);
			this.treeView1.StartUpDirectory = ExpTreeLib.ExpTree.StartDir.Desktop;
			this.treeView1.TabIndex = 0;
			this.treeView1.ExpTreeNodeSelected += new ExpTreeLib.ExpTree.ExpTreeNodeSelectedEventHandler(this.treeView1_ExpTreeNodeSelected);
			// 
			// splitContainer2
			// 
			this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.lv1);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.BackColor = System.Drawing.Color.White;
			this.splitContainer2.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.splitContainer2.Panel2.Controls.Add(this.FileMetaData);
			this.splitContainer2.Panel2.Controls.Add(this.StatusPanel);
			this.splitContainer2.Panel2.Controls.Add(this.AdPicture);
			this.splitContainer2.Size = new System.Drawing.Size(467, 457);
			this.splitContainer2.SplitterDistance = 313;
			this.splitContainer2.TabIndex = 0;
			// 
			// lv1
			// 
			this.lv1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lv1.Location = new System.Drawing.Point(0, 0);
			this.lv1.Name = "lv1";
			this.lv1.Size = new System.Drawing.Size(311, 455);
			this.lv1.TabIndex = 0;
			this.lv1.UseCompatibleStateImageBehavior = false;
			this.lv1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lv1_MouseClick);
			this.lv1.SelectedIndexChanged += new System.EventHandler(this.lv1_SelectedIndexChanged);
			this.lv1.VisibleChanged += new System.EventHandler(this.lv1_VisibleChanged);
			this.lv1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lv1_ItemSelectionChanged);
			// 
			// FileMetaData
			// 
			this.FileMetaData.Controls.Add(this.lblDLAccessed);
			this.FileMetaData.Controls.Add(this.lblDCreated);
			this.FileMetaData.Controls.Add(this.lblDModified);
			this.FileMetaData.Controls.Add(this.lblFileSize);
			this.FileMetaData.Controls.Add(this.lblFileExt);
			this.FileMetaData.Controls.Add(this.lblFileName);
			this.FileMetaData.Dock = System.Windows.Forms.DockStyle.Top;
			this.FileMetaData.Location = new System.Drawing.Point(0, 132);
			this.FileMetaData.Name = "FileMetaData";
			this.FileMetaData.Size = new System.Drawing.Size(148, 100);
			this.FileMetaData.TabIndex = 2;
			this.FileMetaData.Visible = false;
			// 
			// lblDLAccessed
			// 
			this.lblDLAccessed.AutoSize = true;
			this.lblDLAccessed.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDLAccessed.Location = new System.Drawing.Point(0, 65);
			this.lblDLAccessed.Name = "lblDLAccessed";
			this.lblDLAccessed.Size = new System.Drawing.Size(112, 13);
			this.lblDLAccessed.TabIndex = 5;
			this.lblDLAccessed.Text = "Date Last Accessed : ";
			// 
			// lblDCreated
			// 
			this.lblDCreated.AutoSize = true;
			this.lblDCreated.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDCreated.Location = new System.Drawing.Point(0, 52);
			this.lblDCreated.Name = "lblDCreated";
			this.lblDCreated.Size = new System.Drawing.Size(79, 13);
			this.lblDCreated.TabIndex = 4;
			this.lblDCreated.Text = "Date Created : ";
			// 
			// lblDModified
			// 
			this.lblDModified.AutoSize = true;
			this.lblDModified.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDModified.Location = new System.Drawing.Point(0, 39);
			this.lblDModified.Name = "lblDModified";
			this.lblDModified.Size = new System.Drawing.Size(82, 13);
			this.lblDModified.TabIndex = 3;
			this.lblDModified.Text = "Date Modified : ";
			// 
			// lblFileSize
			// 
			this.lblFileSize.AutoSize = true;
			this.lblFileSize.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFileSize.Location = new System.Drawing.Point(0, 26);
			this.lblFileSize.Name = "lblFileSize";
			this.lblFileSize.Size = new System.Drawing.Size(55, 13);
			this.lblFileSize.TabIndex = 2;
			this.lblFileSize.Text = "File Size : ";
			// 
			// lblFileExt
			// 
			this.lblFileExt.AutoSize = true;
			this.lblFileExt.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFileExt.Location = new System.Drawing.Point(0, 13);
			this.lblFileExt.Name = "lblFileExt";
			this.lblFileExt.Size = new System.Drawing.Size(81, 13);
			this.lblFileExt.TabIndex = 1;
			this.lblFileExt.Text = "File Extension : ";
			// 
			// lblFileName
			// 
			this.lblFileName.AutoSize = true;
			this.lblFileName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFileName.Location = new System.Drawing.Point(0, 0);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new System.Drawing.Size(63, 13);
			this.lblFileName.TabIndex = 0;
			this.lblFileName.Text = "File Name : ";
			// 
			// StatusPanel
			// 
			this.StatusPanel.Controls.Add(this.btn_stopsearch);
			this.StatusPanel.Controls.Add(this.CurrentDir);
			this.StatusPanel.Controls.Add(this.Found);
			this.StatusPanel.Controls.Add(this.SearchedDirs);
			this.StatusPanel.Controls.Add(this.StatusPicture);
			this.StatusPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.StatusPanel.Location = new System.Drawing.Point(0, 0);
			this.StatusPanel.Name = "StatusPanel";
			this.StatusPanel.Size = new System.Drawing.Size(148, 132);
			this.StatusPanel.TabIndex = 1;
			this.StatusPanel.Visible = false;
			// 
			// CurrentDir
			// 
			this.CurrentDir.AutoSize = true;
			this.CurrentDir.Dock = System.Windows.Forms.DockStyle.Top;
			this.CurrentDir.Location = new System.Drawing.Point(0, 76);
			this.CurrentDir.Name = "CurrentDir";
			this.CurrentDir.Size = new System.Drawing.Size(95, 13);
			this.CurrentDir.TabIndex = 4;
			this.CurrentDir.Text = "Current Directory : ";
			// 
			// Found
			// 
			this.Found.AutoSize = true;
			this.Found.Dock = System.Windows.Forms.DockStyle.Top;
			this.Found.Location = new System.Drawing.Point(0, 63);
			this.Found.Name = "Found";
			this.Found.Size = new System.Drawing.Size(46, 13);
			this.Found.TabIndex = 3;
			this.Found.Text = "Found : ";
			// 
			// SearchedDirs
			// 
			this.SearchedDirs.AutoSize = true;
			this.SearchedDirs.Dock = System.Windows.Forms.DockStyle.Top;
			this.SearchedDirs.Location = new System.Drawing.Point(0, 50);
			this.SearchedDirs.Name = "SearchedDirs";
			this.SearchedDirs.Size = new System.Drawing.Size(115, 13);
			this.SearchedDirs.TabIndex = 2;
			this.SearchedDirs.Text = "Searched Directories : ";
			// 
			// StatusPicture
			// 
			this.StatusPicture.Dock = System.Windows.Forms.DockStyle.Top;
			this.StatusPicture.Image = global::RenreNor.Properties.Resources.processing;
			this.StatusPicture.Location = new System.Drawing.Point(0, 0);
			this.StatusPicture.Name = "StatusPicture";
			this.StatusPicture.Size = new System.Drawing.Size(148, 50);
			this.StatusPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.StatusPicture.TabIndex = 0;
			this.StatusPicture.TabStop = false;
			// 
			// AdPicture
			// 
			this.AdPicture.Cursor = System.Windows.Forms.Cursors.Hand;
			this.AdPicture.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.AdPicture.Image = global::RenreNor.Properties.Resources.logo;
			this.AdPicture.Location = new System.Drawing.Point(0, 405);
			this.AdPicture.Name = "AdPicture";
			this.AdPicture.Size = new System.Drawing.Size(148, 50);
			this.AdPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.AdPicture.TabIndex = 0;
			this.AdPicture.TabStop = false;
			this.AdPicture.Click += new System.EventHandler(this.AdPicture_Click);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.lv_OpenMenuItem,
			this.lv_ExploreMenuItem,
			this.lv_CopyMenuItem,
			this.lv_CutMenuItem,
			this.lv_DeleteMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(122, 114);
			// 
			// lv_OpenMenuItem
			// 
			this.lv_OpenMenuItem.Name = "lv_OpenMenuItem";
			this.lv_OpenMenuItem.Size = new System.Drawing.Size(121, 22);
			this.lv_OpenMenuItem.Text = "Open";
			this.lv_OpenMenuItem.Click += new System.EventHandler(this.lv_OpenMenuItem_Click);
			// 
			// lv_ExploreMenuItem
			// 
			this.lv_ExploreMenuItem.Name = "lv_ExploreMenuItem";
			this.lv_ExploreMenuItem.Size = new System.Drawing.Size(121, 22);
			this.lv_ExploreMenuItem.Text = "Explore";
			this.lv_ExploreMenuItem.Click += new System.EventHandler(this.lv_ExploreMenuItem_Click);
			// 
			// lv_CopyMenuItem
			// 
			this.lv_CopyMenuItem.Name = "lv_CopyMenuItem";
			this.lv_CopyMenuItem.Size = new System.Drawing.Size(121, 22);
			this.lv_CopyMenuItem.Text = "Copy";
			this.lv_CopyMenuItem.Click += new System.EventHandler(this.lv_CopyMenuItem_Click);
			// 
			// lv_CutMenuItem
			// 
			this.lv_CutMenuItem.Name = "lv_CutMenuItem";
			this.lv_CutMenuItem.Size = new System.Drawing.Size(121, 22);
			this.lv_CutMenuItem.Text = "Cut";
			this.lv_CutMenuItem.Click += new System.EventHandler(this.lv_CutMenuItem_Click);
			// 
			// lv_DeleteMenuItem
			// 
			this.lv_DeleteMenuItem.Name = "lv_DeleteMenuItem";
			this.lv_DeleteMenuItem.Size = new System.Drawing.Size(121, 22);
			this.lv_DeleteMenuItem.Text = "Delete";
			this.lv_DeleteMenuItem.Click += new System.EventHandler(this.lv_DeleteMenuItem_Click);
			// 
			// btn_stopsearch
			// 
			this.btn_stopsearch.Location = new System.Drawing.Point(43, 96);
			this.btn_stopsearch.Name = "btn_stopsearch";
			this.btn_stopsearch.Size = new System.Drawing.Size(75, 23);
			this.btn_stopsearch.TabIndex = 5;
			this.btn_stopsearch.Text = "Stop Search";
			this.btn_stopsearch.UseVisualStyleBackColor = true;
			this.btn_stopsearch.Click += new System.EventHandler(this.btn_stopsearch_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(620, 506);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.MainToolBar);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MainForm";
			this.Text = "Desktop Search Application";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.MainToolBar.ResumeLayout(false);
			this.MainToolBar.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.FileMetaData.ResumeLayout(false);
			this.FileMetaData.PerformLayout();
			this.StatusPanel.ResumeLayout(false);
			this.StatusPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.StatusPicture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AdPicture)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#endregion
		
		#region "Main Initialization And Menu Code"
		
		#region "Initialize"
		
		/// <summary>
		/// Shell automation object that the Open and Explore context items use to hand a path to
		/// the shell.
		/// </summary>
		private ShellClass shell = new ShellClass();
		
		public MainForm()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Fills the drive combo from the machine's logical drive list, for example C:\ and D:\, in
		/// the order the list returns them.
		/// </summary>
		void MainForm_Load(object sender, System.EventArgs e)
		{
			//make available logical driver to the dropdown in the main menu form
			string[] drives = System.Environment.GetLogicalDrives();
			for (int i = 0; i < drives.Length; i++)
			{
				toolStripComboBox1.Items.Add(drives[i]);
			}
			// Index 0 selects the first drive in GetLogicalDrives order, which every machine has.
			toolStripComboBox1.SelectedIndex = 0;
		}
		
		#endregion
		
		#region "Menu"
		
		/// <summary>
		/// DoEvents lets pending window messages run before Exit closes the forms.
		/// </summary>
		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Application.DoEvents();
			Application.Exit();
		}
		
		private void detailsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			lv1.View = View.Details;
		}
		
		#endregion
		
		#endregion
		
		#region "Searching Code"
		/// <summary>
		/// Each updater's delegate matches its own signature, so the updater can call itself back
		/// on the UI thread with the same argument.
		/// </summary>
		private delegate void SetProcVis(bool value);
		#region "Search"
		
		/// <summary>
		/// The order matters. AbortSearch runs before the counters and list are reset, so a search
		/// that is still running cannot add rows or counts to the new one.
		/// </summary>
		private void tb_b_go_Click(object sender, System.EventArgs e)
		{
			//this is the function to initiate search for our target file when the search button or enter key is pressed in the textbox
			AbortSearch();
			dircount = 0;
			foundcount = 0;
			StatusPanel.Visible = true;
			// The inputs are copied into fields here, on the UI thread, so the worker never reads
			// controls directly.
			drive = toolStripComboBox1.SelectedItem.ToString();
			filename = tb_t_FileName.Text;
			lv1.Items.Clear();
			// Each search runs on its own new thread so the form stays responsive during long
			// recursive walks. It runs in the background, so a suspended search doesn't keep the
			// program alive.
			SearchThread = new Thread(StartSearch);
			SearchThread.IsBackground = true;
			SearchThread.Start();
			
		}
		
		/// <summary>
		/// Ends a search that is still running and waits for it, then shows the update it was
		/// waiting on, so none of its updates follow. It loops, as a search can be started again
		/// while that update is shown. A suspended search is left as it is.
		/// </summary>
		private void AbortSearch()
		{
			while (SearchThread != null && SearchThread.IsAlive && (SearchThread.ThreadState & (ThreadState.Suspended | ThreadState.SuspendRequested)) == 0)
			{
				SearchThread.Abort();
				SearchThread.Join();
				Application.DoEvents();
			}
		}
		
		#endregion
		
		#region "File and Directory Search Function Periphery"
		
		/// <summary>
		/// Entry point of the worker thread. It probes the root first, because GetDirsInDir only
		/// probes subdirectories, then walks the tree and finally hides the status panel. An Abort
		/// raises ThreadAbortException, which unwinds this whole method, so the hide step is
		/// skipped on abort.
		/// </summary>
		private void StartSearch()
		{
			SearchFileDirInDir(drive, filename);
			GetDirsInDir(drive, filename);
			SetProcessVisibility(false);
		}
		
		/// <summary>
		/// Depth-first walk. For each child it raises the count, probes that child, then recurses
		/// before moving to the next sibling. For C:\ with children A and B, the order is A, all of
		/// A's subtree, then B. Recursion depth follows folder nesting.
		/// </summary>
		private void GetDirsInDir(string DirToSearch, string FileToSearch)
		{
			//this function is responsible for gettting all the sub drive or folder in search target direcory you entered in strDrive variable
			//"C:\\" and search for FileToSearch or target file
			CShItem csh = CShItem.GetCShItem(DirToSearch); //get the pidl for the directory first needed for manipulation
			// csh is null when the folder has gone since it was listed.
			if (csh == null)
			{
				return;
			}
			// The directory is opened through the shell item's Path rather than through
			// DirToSearch directly.
			DirectoryInfo dircont = new DirectoryInfo(csh.Path);
			DirectoryInfo[] cdirs = null;
			try
			{
				cdirs = dircont.GetDirectories();
			} 
			catch (UnauthorizedAccessException)
			{
				
			}
			catch (IOException)
			{
			}
			
			// cdirs stays null when the listing threw, so that directory's whole subtree is
			// skipped.
			if (cdirs != null)
			{
				for (int i = 0; i < cdirs.Length; i++)
				{
					dircount++;
					// One Invoke per directory, and the worker blocks on each until the UI thread
					// has applied the label.
					AddDirCount("Directories Searched : " + dircount); //update the searched directory count, then search the files in the subdirectory
					SearchFileDirInDir(cdirs[i].FullName, FileToSearch);
					GetDirsInDir(cdirs[i].FullName, FileToSearch);
				}
			}
		}
		
		/// <summary>
		/// Same pattern as the other updaters. Off the UI thread it calls itself through Invoke,
		/// which blocks until the UI thread runs it. That second call sees InvokeRequired as false
		/// and takes the else branch.
		/// </summary>
		private void SetProcessVisibility(bool visible)
		{
			//this function is responsible to set the visibility of status panel visibility based on the condition processing is running or not
			if (this.SearchedDirs.InvokeRequired)
			{
				// If the marshalled call throws a NullReferenceException, it is swallowed and only
				// that one update is lost.
				try {
					SetProcVis d = new SetProcVis(SetProcessVisibility);
					this.Invoke(d, new object[]{visible});
				} 
				catch (NullReferenceException){
				}
			}
			else
			{
				StatusPanel.Visible = visible;
			}
		}
		
		/// <summary>
		/// The pattern is a wildcard such as wmp*.*. GetFileSystemEntries matches folders as well
		/// as files. A denied or vanished directory is skipped without adding results.
		/// </summary>
		private void SearchFileDirInDir(string dirToSearch, string fileToSearch)
		{
			//this is responsible for searching target file within a whole directory
			//dirtosearch is like "C:\\" lets say or "C:\\windows"
			//filetosearch is like wmp*.* this file is than considered for searching in the directory indicated by dirtoserach
			try
			{
				// The label is set before the listing, so the status shows this directory even
				// when the listing then fails.
				curdir = "Current Directory : " + dirToSearch;
				
				SetCurrentDir(curdir);
				// Only direct children of dirToSearch are matched here. Deeper levels are reached
				// because GetDirsInDir calls this method once per directory.
				string[] files = Directory.GetFileSystemEntries(dirToSearch, fileToSearch);
				for (int i = 0; i < files.Length; i++)
				{
					// Each match is added with its own Invoke, so results appear while the walk is
					// still running.
					AddItemToView(files[i]);
				}
			} catch (UnauthorizedAccessException)
			{
			}
			catch (IOException)
			{
			}
			
		}
		
		private delegate void SetCurDir(string text);
		
		private void SetCurrentDir(string text)
		{
			//this delegate is responsible for setting the current directory label on status panel that displays which folder is currently being searched
			if (this.CurrentDir.InvokeRequired)
			{
				try
				{
					SetCurDir d = new SetCurDir(SetCurrentDir);
					this.Invoke(d, new object[]{text});
				}
				catch (NullReferenceException)
				{
				}
			}
			else
			{
				this.CurrentDir.Text = text;
			}
		}
		
		private delegate void SetDirCount(string text);
		
		private void AddDirCount(string text)
		{
			//this delegate is responsible for adding count to the numbers of searched directory that displays in the status panel
			if (this.SearchedDirs.InvokeRequired)
			{
				try
				{
					SetDirCount d = new SetDirCount(AddDirCount);
					this.Invoke(d, new object[]{text});
				}
				catch (NullReferenceException)
				{}
			}
			else
			{
				this.SearchedDirs.Text = text;
			}
		}
		
		private delegate void SetTextCallback(string text);
		
		/// <summary>
		/// On the UI thread it appends the row, raises the found count and its label, and sets the
		/// row's image to the index SystemImageListManager returns for the shell item.
		/// </summary>
		private void AddItemToView(string text)
		{
			//this is responsible for adding the search result to listview in main form 
			if (this.lv1.InvokeRequired)
			{
				try
				{
					SetTextCallback d = new SetTextCallback(AddItemToView);
					this.Invoke(d, new object[]{text});
				}
				catch (NullReferenceException)
				{}
			}
			else
			{
				ListViewItem lvi = lv1.Items.Add(text);
				foundcount++;
				Found.Text = "Found : " + foundcount;
				CShItem csh = CShItem.GetCShItem(text);
				
				//colour the icon
				lvi.ImageIndex = SystemImageListManager.GetIconIndex(ref csh, false, false);
			}
		}
		#endregion
		#endregion
		
		#region "Explorer Tree And Listview Search Code"
		
		private void treeView1_ExpTreeNodeSelected(string SelPath, CShItem Item)
		{
		}
		
		/// <summary>
		/// Runs whenever lv1's visibility changes, and acts only when it becomes visible. It passes
		/// lv1 to SystemImageListManager twice, with the second argument true and then false.
		/// </summary>
		private void lv1_VisibleChanged(object sender, System.EventArgs e)
		{
			if (lv1.Visible)
			{
				//reset the various listview icon lists
				SystemImageListManager.SetListViewImageList(lv1, true, false);
				
				SystemImageListManager.SetListViewImageList(lv1, false, false);
			}
		}
		
		private void treeView1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		
		/// <summary>
		/// ItemSelectionChanged fires both when an item is selected and when it is deselected, so
		/// the tree and metadata follow whichever item changed last. A folder becomes the tree root
		/// itself, and a file roots the tree at its parent. Any failure leaves the tree unchanged.
		/// </summary>
		private void lv1_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
		{
			CShItem csh = CShItem.GetCShItem(e.Item.Text);
			try {
				if (csh != null && csh.IsFolder)
				{
					treeView1.RootItem = csh;
				}
				else
				{
					if (csh != null)
					{
						try
						{
							treeView1.RootItem = csh.Parent;
						}
						catch (Exception)
						{}
					}
				}
			} catch (Exception)
			{}
			
			
			#region "Code to display Metadata of each Selected File"
			
			// The panel is shown before the labels are filled. If csh is null, the first label
			// line throws, the catch swallows it, and every label keeps its previous text.
			FileMetaData.Visible = true;
			
			try {
				lblFileName.Text = "File Name : " + csh.DisplayName;
				lblFileExt.Text = "File Type : " + csh.TypeName;
				lblFileSize.Text = "File Size : " + csh.Length / 1024 + "Kb";
				lblDCreated.Text = "Date Created : " + csh.CreationTime.ToString();
				lblDModified.Text = "Date Modified : " + csh.LastWriteTime.ToString();
				lblDLAccessed.Text = "Date Last Accessed : " + csh.LastAccessTime.ToString();
			} catch (Exception)
			{}
		    #endregion
		}
		
		private void tb_t_FileName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Keys.Enter and Keys.Return share one value, so comparing the key itself matches
			// either Enter key.
			if (e.KeyCode == Keys.Return)
			{
				tb_b_go_Click(sender, e);
			}
			
		}
		#endregion
		
		#region "Menu Strip 2 Code"
		#region "View Menu 2 Code"
		private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("RenreNor v1.0\t\nDeveloped By : Sample Author\t\nhttp://caldarex.example\t", "RenreNor", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		
		private void LargeIconsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			lv1.View = View.LargeIcon;
		}
		
		private void SmallIconsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			lv1.View = View.SmallIcon;
		}
		
		private void listToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			lv1.View = View.List;
		}
		
		private void tileToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			lv1.View = View.Tile;
		}
		#endregion
		#region "Help Menu 2 Code"
		private void caldaRexOnlineToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			loadSTWeb();
		}
		
		/// <summary>
		/// Both the Help menu item and the logo picture call this.
		/// </summary>
		public void loadSTWeb()
		{
			// The URL is passed as a command-line argument, without waiting (false) and with no
			// timeout.
			Interaction.Shell("\"C:\\Program Files\\Internet Explorer\\iexplore.exe\" http://www.caldarex.example", AppWinStyle.NormalFocus, false, Timeout.Infinite);
		}
		
		private void AdPicture_Click(object sender, System.EventArgs e)
		{
			loadSTWeb();
		}
		#endregion
		#endregion
		
		private void lv1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		
		/// <summary>
		/// e.X and e.Y are relative to lv1, which matches the control passed to Show.
		/// </summary>
		private void lv1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				contextMenuStrip1.Show(lv1, e.X, e.Y);
			}
		}
		
		/// <summary>
		/// Acts only on the focused item. With no focused item, the null dereference is caught and
		/// nothing opens.
		/// </summary>
		private void lv_OpenMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				shell.Open(lv1.FocusedItem.Text);
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Returns a one-element array holding the focused item's full path, or null when no item
		/// has focus. Callers treat null as nothing to do.
		/// </summary>
		private string[] GetSelection()
		{
			if (lv1.FocusedItem == null)
			{
				return null;
			}
			return new string[]{lv1.FocusedItem.Text};
		}
		
		private void lv_CopyMenuItem_Click(object sender, System.EventArgs e)
		{
			CopyToClipboard(false);
		}
		
		private void lv_CutMenuItem_Click(object sender, System.EventArgs e)
		{
			CopyToClipboard(true);
		}
		
		/// <summary>
		/// Puts the focused path on the clipboard as a file drop, so a paste in the shell copies or
		/// moves that file.
		/// </summary>
		private void CopyToClipboard(bool cut)
		{
			string[] sel = GetSelection();
			
			//build a filedrop
			if (sel != null)
			{
				IDataObject dataObject = new DataObject(DataFormats.FileDrop, sel);
				
				//add the preferred drop effect: Move marks a cut, Copy and Link mark a copy
				MemoryStream ms = new MemoryStream(4);
				// The | operator binds tighter than ?:, so the copy branch is Copy|Link. Cut
				// stores 2 (Move), and copy stores 5 (Copy 1 | Link 4) in the first of the four
				// bytes.
				byte[] bytes = new byte[]{(byte)(cut ? DragDropEffects.Move : DragDropEffects.Copy | DragDropEffects.Link), 0, 0, 0};
				ms.Write(bytes, 0, bytes.Length);
				dataObject.SetData("Preferred DropEffect", ms);
				
				//now set the clipboard - the data object holds both
				//the filedrop and the preferred drop effect
				Clipboard.SetDataObject(dataObject);
			}
		}
		
		/// <summary>
		/// Only folders get a confirmation, because Delete(true) removes their whole contents; a
		/// file is deleted at once. The list row stays after a delete, and a message box reports
		/// the outcome.
		/// </summary>
		private void lv_DeleteMenuItem_Click(object sender, System.EventArgs e)
		{
			if (lv1.FocusedItem == null)
			{
				return;
			}
			CShItem csh = CShItem.GetCShItem(lv1.FocusedItem.Text);
			
			// The shell's delete capability is checked before any file-system call. Items without
			// it, or gone since the search, only get a warning.
			if (csh != null && csh.CanDelete)
			{
				if (csh.IsFolder)
				{
					if (MessageBox.Show("Delete this folder and all of its contents? " + lv1.FocusedItem.Text, "RenreNor", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
					{
						return;
					}
					try
					{
						DirectoryInfo di=new DirectoryInfo(lv1.FocusedItem.Text);
						di.Delete(true);
						MessageBox.Show("Directory Deleted : " + lv1.FocusedItem.Text, "RenreNor", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					catch (Exception ex)
					{
						MessageBox.Show("The Item Could Not Be Deleted : " + ex.Message, "RenreNor", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					try
					{
						FileInfo fi=new FileInfo(lv1.FocusedItem.Text);
						fi.Delete();
						MessageBox.Show("File Deleted : " + lv1.FocusedItem.Text, "RenreNor", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					catch (Exception ex)
					{
						MessageBox.Show("The Item Could Not Be Deleted : " + ex.Message, "RenreNor", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			else
			{
				MessageBox.Show("The Item Cannot Be Deleted : " + lv1.FocusedItem.Text, "RenreNor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		
		/// <summary>
		/// Re-roots the tree at the desktop, undoing any root set by selecting a result.
		/// </summary>
		private void t_b_HomeTree_Click(object sender, System.EventArgs e)
		{
			treeView1.RootItem = CShItem.GetDeskTop();
		}
		
		private void exitToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}
		
		/// <summary>
		/// A folder opens through Explore. Anything else, including a path the shell no longer
		/// finds (csh null), falls back to Open.
		/// </summary>
		private void lv_ExploreMenuItem_Click(object sender, System.EventArgs e)
		{
			if (lv1.FocusedItem == null)
			{
				return;
			}
			CShItem csh = CShItem.GetCShItem(lv1.FocusedItem.Text);
			
			if (csh != null && csh.IsFolder)
			{
				try
				{
					shell.Explore(lv1.FocusedItem.Text);
				}
				catch (Exception)
				{
					
				}
			}
			else
			{
				try {
					shell.Open(lv1.FocusedItem.Text);
				} catch (Exception)
				{
				}
			}
		}
		
		private void helpTopicsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Enter Text or WildCards into the text field and click \"Enter\"" + "\nWhen The Results are Displayed You Can Perform" + " -\n Operations On It \"By Right Clicking On an Item\"" + "\nThanks Alot For Using RenreNor.", "RenreNor", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		
		private void tls_b_stop_Click(object sender, System.EventArgs e)
		{
			StatusPanel.Visible = false;
			// Suspend pauses the search thread where it is, so the thread still exists and the
			// counts keep their values. Before any search, or after one, there is nothing to pause.
			if (SearchThread != null && SearchThread.IsAlive)
			{
				SearchThread.Suspend();
			}
		}
		
		/// <summary>
		/// The stop button sits inside StatusPanel, which only the Go handler makes visible after
		/// assigning SearchThread, so the thread exists whenever this button can be clicked. The
		/// panel is hidden here because the aborted worker skips StartSearch's own hide step.
		/// </summary>
		private void btn_stopsearch_Click(object sender, System.EventArgs e)
		{
			StatusPanel.Visible = false;
			SearchThread.Abort();
		}
	}
}
