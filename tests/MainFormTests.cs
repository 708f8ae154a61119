/*
 * Drives the real MainForm through reflection, reading its private fields by name and calling
 * protected handlers, over a small folder tree under the temp folder. xUnit builds a new instance
 * per test, so each test gets a fresh form and tree, and Dispose removes both. Parallel runs are
 * turned off because ArgumentsTo rewrites the process-wide PATH and the copy test uses the one
 * clipboard. Search selects the tree as the drive, sets the pattern, starts, and pumps messages
 * until the worker thread ends. MessageOf and ArgumentsTo capture message boxes and started
 * programs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using ThreadState = System.Threading.ThreadState;
using System.Windows.Forms;
using ExpTreeLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenreNor.Tests
{
	/// <summary>
	/// Drives the real MainForm through its own controls and handlers. A temporary folder tree,
	/// added to the drive list and selected, stands for a drive.
	/// </summary>
	public class MainFormTests : IDisposable
	{
		/// <summary>
		/// A GUID in the name keeps each instance's tree apart from any other run's.
		/// </summary>
		private readonly string root = Path.Combine(Path.GetTempPath(), "RenreNorTests-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Field initializers run before the constructor body, so the form exists before the tree
		/// does but is shown only after it is built.
		/// </summary>
		private readonly MainForm form = new MainForm();
		
		public MainFormTests()
		{
			// root/a.txt, root/skip.log, root/sub/b.txt (3000 bytes), root/sub/deep/c.txt, root/sub/dir.txt/
			Directory.CreateDirectory(Path.Combine(root, "sub", "deep"));
			// A folder whose name matches *.txt, so the searches are expected to list folders as
			// hits too.
			Directory.CreateDirectory(Path.Combine(root, "sub", "dir.txt"));
			File.WriteAllText(Path.Combine(root, "a.txt"), "a");
			File.WriteAllText(Path.Combine(root, "skip.log"), "log");
			// The details test expects 2Kb for this file: 3000 / 1024 is 2.93, shown rounded down.
			File.WriteAllBytes(Path.Combine(root, "sub", "b.txt"), new byte[3000]);
			File.WriteAllText(Path.Combine(root, "sub", "deep", "c.txt"), "c");
			form.Show();
			// Lets the shown form handle its pending messages before any test touches its
			// controls.
			Application.DoEvents();
		}
		
		public void Dispose()
		{
			form.Dispose();
			// The delete test leaves skip.log read-only, so attributes are reset before the
			// recursive delete.
			foreach (string f in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
			{
				File.SetAttributes(f, FileAttributes.Normal);
			}
			Directory.Delete(root, true);
		}
		
		private T Get<T>(string name)
		{
			// GetField gives null for an unknown name, which then fails here with a
			// NullReferenceException; a wrong T fails the cast.
			return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}
		
		private static void Raise(Control control, string handler, EventArgs e)
		{
			// The method is looked up on Control but invoked virtually, so a control's own
			// override of OnKeyDown or OnClick runs.
			typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[]{e});
		}
		
		private ListView List
		{
			get { return Get<ListView>("lv1"); }
		}
		
		private string[] Hits
		{
			// Item text is the full path; sorting makes comparisons independent of the order in
			// which the search found the hits.
			get { return List.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t).ToArray(); }
		}
		
		private void SelectDrive()
		{
			ToolStripComboBox drives = Get<ToolStripComboBox>("toolStripComboBox1");
			drives.Items.Add(root);
			drives.SelectedItem = root;
		}
		
		/// <summary>
		/// Runs start on the UI thread, then waits for the search to end.
		/// </summary>
		private void Search(string pattern, Action start)
		{
			// start runs on this test thread, which is the UI thread, and SearchThread is read
			// only after it so the new worker is the one awaited.
			SelectDrive();
			Get<ToolStripTextBox>("tb_t_FileName").Text = pattern;
			start();
			Ended(Get<Thread>("SearchThread"));
		}
		
		/// <summary>
		/// Pumps the UI thread until the search thread has ended.
		/// </summary>
		private static void Ended(Thread search)
		{
			Stopwatch clock = Stopwatch.StartNew();
			// The worker waits on the UI thread for its updates, so without DoEvents here it would
			// never end; 30 seconds bounds a hung search.
			while (search.IsAlive)
			{
				Assert.True(clock.Elapsed.TotalSeconds < 30, "search did not end");
				Application.DoEvents();
			}
		}
		
		private void Search(string pattern)
		{
			Search(pattern, Get<ToolStripButton>("tb_b_go").PerformClick);
		}
		
		private void Focus(string path)
		{
			// Single fails the test unless the path is listed exactly once.
			List.FocusedItem = List.Items.Cast<ListViewItem>().Single(i => i.Text == path);
		}
		
		/// <summary>
		/// Runs action; a timer reads each message box it shows and answers it. The last text
		/// is returned.
		/// </summary>
		private static string MessageOf(Action action, DialogResult answer = DialogResult.OK)
		{
			string text = null;
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
			{
				timer.Interval = 50;
				// A modal message box runs its own message loop, so this timer keeps ticking on
				// the UI thread while action is blocked inside it.
				timer.Tick += delegate
				{
					foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
					{
						// Message boxes are recognised by a private msgbox_text field; setting
						// DialogResult closes the modal form with that answer.
						FieldInfo message = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						if (message != null)
						{
							text = (string)message.GetValue(open);
							open.DialogResult = answer;
						}
					}
				};
				timer.Start();
				action();
			}
			// Stays null when no message box was shown.
			return text;
		}
		
		/// <summary>
		/// Runs action with a script named program first on PATH, and returns the arguments
		/// the script was started with.
		/// </summary>
		private string ArgumentsTo(string program, Action action)
		{
			string bin = Path.Combine(root, "bin");
			string log = Path.Combine(root, "args.log");
			Directory.CreateDirectory(bin);
			// Mono finds a program named with backslashes on PATH, then starts it with them
			// turned into slashes, so the script stands under both names.
			foreach (string name in new[]{program, program.Replace('\\', '/')})
			{
				string script = Path.Combine(bin, name);
				// For the slash form of a name such as the browser path, this creates nested
				// subfolders under bin.
				Directory.CreateDirectory(Path.GetDirectoryName(script));
				// The arguments go to a temporary file first and are then renamed, so the wait
				// below never reads a half-written log.
				File.WriteAllText(script, "#!/bin/sh\necho \"$*\" > '" + log + ".tmp' && mv '" + log + ".tmp' '" + log + "'\n");
				// Waits for chmod so the script can run before action starts it.
				Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();
			}
			string path = Environment.GetEnvironmentVariable("PATH");
			// Prepended with the Unix ':' separator so the script is found before any real program
			// of that name.
			Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
			try
			{
				action();
				Stopwatch clock = Stopwatch.StartNew();
				while (!File.Exists(log))
				{
					Assert.True(clock.Elapsed.TotalSeconds < 10, program + " was not started");
					Thread.Sleep(20);
				}
				// Trim drops the newline echo adds; the log is deleted so a later call waits for a
				// fresh write.
				string arguments = File.ReadAllText(log).Trim();
				File.Delete(log);
				return arguments;
			}
			finally
			{
				// Restored in finally, so a failed assertion leaves PATH as it was.
				Environment.SetEnvironmentVariable("PATH", path);
			}
		}
		
		[Fact]
		public void StartShowsTheDrivesAndTheDesktopTree()
		{
			ToolStripComboBox drives = Get<ToolStripComboBox>("toolStripComboBox1");
			// The drive list is expected to match the system's drives exactly, with the first one
			// selected.
			Assert.Equal(Environment.GetLogicalDrives(), drives.Items.Cast<string>().ToArray());
			Assert.Equal(0, drives.SelectedIndex);
			ExpTree tree = Get<ExpTree>("treeView1");
			Assert.Single(tree.Nodes);
			Assert.Equal(CShItem.GetDeskTop().Path, tree.RootItem.Path);
		}
		
		[Fact]
		public void GoListsEveryMatchAtEveryDepth()
		{
			Search("*.txt");
			string[] expected = {
				Path.Combine(root, "a.txt"),
				Path.Combine(root, "sub", "b.txt"),
				Path.Combine(root, "sub", "deep", "c.txt"),
				Path.Combine(root, "sub", "dir.txt"),
			};
			Assert.Equal(expected.OrderBy(t => t), Hits);
			// Four hits: a.txt, b.txt, c.txt and the folder dir.txt; skip.log does not match.
			Assert.Equal("Found : 4", Get<Label>("Found").Text);
			Assert.Equal("Directories Searched : 3", Get<Label>("SearchedDirs").Text);
			Assert.False(Get<Panel>("StatusPanel").Visible);
			
			Search("*.none");
			// A second search leaves none of the first one's hits.
			Assert.Empty(Hits);
			
			// sub vanishes once listed, while the worker waits for the UI thread to count it.
			Get<Label>("SearchedDirs").TextChanged += delegate
			{
				// The handler runs on the UI thread once the first folder is counted, deleting sub
				// before the worker enters it; the search must still end, listing only a.txt.
				if (Get<Label>("SearchedDirs").Text == "Directories Searched : 1")
				{
					Directory.Delete(Path.Combine(root, "sub"), true);
				}
			};
			Search("*.txt");
			Assert.Equal(new[]{Path.Combine(root, "a.txt")}, Hits);
			Assert.False(Get<Panel>("StatusPanel").Visible);
		}
		
		[Fact]
		public void EnterInTheFileNameBoxSearches()
		{
			ToolStripTextBox box = Get<ToolStripTextBox>("tb_t_FileName");
			// A box narrower than 100 pixels is taken as one that can't be clicked.
			Assert.True(box.Width >= 100, "the File Name box can't be clicked");
			// Enter comes while the search of * waits for its second hit to be shown. That
			// search ends, and none of its hits stay.
			Label found = Get<Label>("Found");
			EventHandler restart = null;
			restart = delegate
			{
				// Unsubscribes itself so the restart happens only once.
				found.TextChanged -= restart;
				// BeginInvoke queues this after the current update, and the 200 ms sleep holds the
				// UI thread while the worker waits on it.
				form.BeginInvoke((MethodInvoker)delegate
				{
					Thread.Sleep(200);
					box.Text = "c.*";
					Raise(box.TextBox, "OnKeyDown", new KeyEventArgs(Keys.Enter));
				});
			};
			found.TextChanged += restart;
			Search("*");
			// Search awaited the first worker; this reads the field again to wait for the one
			// Enter started.
			Ended(Get<Thread>("SearchThread"));
			Assert.Equal(new[]{Path.Combine(root, "sub", "deep", "c.txt")}, Hits);
		}
		
		[Fact]
		public void StopButtonsEndOrSuspendTheSearch()
		{
			Panel status = Get<Panel>("StatusPanel");
			// Before any search there is nothing to pause.
			Get<ToolStripButton>("tls_b_stop").PerformClick();
			// The worker waits on the UI thread for its first update, so it is still running.
			SelectDrive();
			Get<ToolStripTextBox>("tb_t_FileName").Text = "*";
			Get<ToolStripButton>("tb_b_go").PerformClick();
			Assert.True(status.Visible);
			Get<Button>("btn_stopsearch").PerformClick();
			Assert.False(status.Visible);
			Ended(Get<Thread>("SearchThread"));
			// The stop button on the status panel is expected to abort the worker.
			Assert.NotEqual((ThreadState)0, Get<Thread>("SearchThread").ThreadState & (ThreadState.Aborted | ThreadState.AbortRequested));
			
			Get<ToolStripButton>("tb_b_go").PerformClick();
			Thread search = Get<Thread>("SearchThread");
			Get<ToolStripButton>("tls_b_stop").PerformClick();
			Assert.False(status.Visible);
			// The toolbar stop is expected to suspend the worker rather than end it.
			Assert.NotEqual((ThreadState)0, search.ThreadState & (ThreadState.Suspended | ThreadState.SuspendRequested));
			Assert.True(search.IsBackground, "a suspended search keeps the program alive");
#pragma warning disable 618
			// Resumed first so the abort can take effect and the thread can end.
			search.Resume();
#pragma warning restore 618
			search.Abort();
			Ended(search);
			// After the search has ended there is nothing to stop either.
			Get<ToolStripButton>("tls_b_stop").PerformClick();
		}
		
		[Fact]
		public void SelectingAHitRootsTheTreeAndShowsItsDetails()
		{
			Search("*.txt");
			ExpTree tree = Get<ExpTree>("treeView1");
			string folder = Path.Combine(root, "sub", "dir.txt");
			List.Items.Cast<ListViewItem>().Single(i => i.Text == folder).Selected = true;
			// A folder hit roots the tree at the folder itself, a file hit at its parent folder.
			Assert.Equal(folder, tree.RootItem.Path);
			
			string file = Path.Combine(root, "sub", "b.txt");
			List.Items.Cast<ListViewItem>().Single(i => i.Text == file).Selected = true;
			Assert.Equal(Path.Combine(root, "sub"), tree.RootItem.Path);
			Assert.True(Get<Panel>("FileMetaData").Visible);
			Assert.Equal("File Name : b.txt", Get<Label>("lblFileName").Text);
			Assert.Equal("File Type : TXT File", Get<Label>("lblFileExt").Text);
			Assert.Equal("File Size : 2Kb", Get<Label>("lblFileSize").Text);
			Assert.Equal("Date Created : " + File.GetCreationTime(file), Get<Label>("lblDCreated").Text);
			Assert.Equal("Date Modified : " + File.GetLastWriteTime(file), Get<Label>("lblDModified").Text);
			Assert.Equal("Date Last Accessed : " + File.GetLastAccessTime(file), Get<Label>("lblDLAccessed").Text);
		}
		
		[Fact]
		public void HomeShowsTheDesktopTreeAgain()
		{
			ExpTree tree = Get<ExpTree>("treeView1");
			tree.RootItem = CShItem.GetCShItem(root);
			Get<ToolStripButton>("t_b_HomeTree").PerformClick();
			Assert.Equal(CShItem.GetDeskTop().Path, tree.RootItem.Path);
		}
		
		[Fact]
		public void OpenAndExploreHandTheHitToTheShell()
		{
			Search("*.txt");
			string file = Path.Combine(root, "a.txt");
			string folder = Path.Combine(root, "sub", "dir.txt");
			// With nothing focused the menu items must do nothing.
			List.FocusedItem = null;
			Get<ToolStripMenuItem>("lv_ExploreMenuItem").PerformClick();
			Focus(file);
			Assert.Equal(file, ArgumentsTo("xdg-open", Get<ToolStripMenuItem>("lv_OpenMenuItem").PerformClick));
			// Explore on a file hands over the file's own path, not its folder.
			Assert.Equal(file, ArgumentsTo("xdg-open", Get<ToolStripMenuItem>("lv_ExploreMenuItem").PerformClick));
			Focus(folder);
			Assert.Equal(folder, ArgumentsTo("xdg-open", Get<ToolStripMenuItem>("lv_ExploreMenuItem").PerformClick));
		}
		
		[Fact]
		public void CopyAndCutPutTheHitOnTheClipboard()
		{
			Search("a.txt");
			string file = Path.Combine(root, "a.txt");
			List.FocusedItem = null;
			Get<ToolStripMenuItem>("lv_CopyMenuItem").PerformClick();
			Get<ToolStripMenuItem>("lv_CutMenuItem").PerformClick();
			Focus(file);
			foreach (var menu in new[]{Tuple.Create("lv_CopyMenuItem", 5), Tuple.Create("lv_CutMenuItem", 2)})
			{
				Get<ToolStripMenuItem>(menu.Item1).PerformClick();
				IDataObject data = Clipboard.GetDataObject();
				Assert.Equal(new[]{file}, (string[])data.GetData(DataFormats.FileDrop));
				// The drop effect is a 4-byte little-endian DragDropEffects value: 5 is Copy |
				// Link, 2 is Move.
				Assert.Equal(new byte[]{(byte)menu.Item2, 0, 0, 0}, ((MemoryStream)data.GetData("Preferred DropEffect")).ToArray());
			}
		}
		
		[Fact]
		public void DeleteRemovesAFileOrAFolderButNotAReadOnlyItem()
		{
			// This pattern has to list sub too, since Focus below needs it.
			Search("*.*");
			ToolStripMenuItem delete = Get<ToolStripMenuItem>("lv_DeleteMenuItem");
			List.FocusedItem = null;
			delete.PerformClick();
			string file = Path.Combine(root, "a.txt");
			Focus(file);
			Assert.Equal("File Deleted : " + file, MessageOf(delete.PerformClick));
			Assert.False(File.Exists(file));
			// Deleting the same, now missing, item again reports that it cannot be deleted.
			Assert.Equal("The Item Cannot Be Deleted : " + file, MessageOf(delete.PerformClick));
			
			string folder = Path.Combine(root, "sub");
			Focus(folder);
			// Answering No leaves the folder in place; a second try answered Yes removes it.
			Assert.StartsWith("Delete this folder and all of its contents?", MessageOf(delete.PerformClick, DialogResult.No));
			Assert.True(Directory.Exists(folder));
			Assert.Equal("Directory Deleted : " + folder, MessageOf(delete.PerformClick, DialogResult.Yes));
			Assert.False(Directory.Exists(folder));
			
			string readOnly = Path.Combine(root, "skip.log");
			// Read-only makes the item's CanDelete false, so it is expected to stay.
			File.SetAttributes(readOnly, FileAttributes.ReadOnly);
			Focus(readOnly);
			Assert.Equal("The Item Cannot Be Deleted : " + readOnly, MessageOf(delete.PerformClick));
			Assert.True(File.Exists(readOnly));
		}
		
		[Fact]
		public void ViewMenuSetsTheListView()
		{
			Get<ToolStripMenuItem>("LargeIconsToolStripMenuItem").PerformClick();
			Assert.Equal(View.LargeIcon, List.View);
			Get<ToolStripMenuItem>("SmallIconsToolStripMenuItem").PerformClick();
			Assert.Equal(View.SmallIcon, List.View);
			Get<ToolStripMenuItem>("listToolStripMenuItem").PerformClick();
			Assert.Equal(View.List, List.View);
			Get<ToolStripMenuItem>("tileToolStripMenuItem").PerformClick();
			Assert.Equal(View.Tile, List.View);
		}
		
		[Fact]
		public void HelpMenuShowsMessagesAndStartsTheBrowser()
		{
			Assert.StartsWith("Enter Text or WildCards", MessageOf(Get<ToolStripMenuItem>("helpTopicsToolStripMenuItem").PerformClick));
			Assert.StartsWith("RenreNor v1.0", MessageOf(Get<ToolStripMenuItem>("aboutToolStripMenuItem").PerformClick));
			
			string browser = "C:\\Program Files\\Internet Explorer\\iexplore.exe";
			// The script stands under the browser's Windows path, so it records the address the
			// menu item passes.
			Assert.Equal("http://www.caldarex.example", ArgumentsTo(browser, Get<ToolStripMenuItem>("caldaRexOnlineToolStripMenuItem1").PerformClick));
			Assert.Equal("http://www.caldarex.example", ArgumentsTo(browser, () => Raise(Get<PictureBox>("AdPicture"), "OnClick", EventArgs.Empty)));
		}
		
		[Fact]
		public void ClosingOrExitEndsTheProgram()
		{
			// Closing the window while a search waits for its first update ends the search.
			SelectDrive();
			Get<ToolStripTextBox>("tb_t_FileName").Text = "*";
			Get<ToolStripButton>("tb_b_go").PerformClick();
			Thread search = Get<Thread>("SearchThread");
			form.Close();
			// Checked at once, so closing the form has to end the worker before Close returns.
			Assert.False(search.IsAlive);
			
			Exception failure = null;
			// A fresh STA thread runs its own message loop, and Exit is clicked once the form is
			// shown.
			Thread program = new Thread(() =>
			{
				try
				{
					MainForm main = new MainForm();
					ToolStripMenuItem exit = (ToolStripMenuItem)typeof(MainForm).GetField("exitToolStripMenuItem1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
					main.Shown += delegate { exit.PerformClick(); };
					Application.Run(main);
				}
				catch (Exception e)
				{
					// Captured here because an exception on this thread would not fail the test.
					failure = e;
				}
			});
			program.SetApartmentState(ApartmentState.STA);
			program.Start();
			// Join returning within 10 seconds shows Exit made Application.Run return.
			Assert.True(program.Join(10000), "the message loop did not end");
			Assert.Null(failure);
		}
	}
}
