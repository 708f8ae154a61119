// Stand-in for ExpTreeLib's CShItem, a Windows shell-namespace item. There is no shell
// namespace here: an item is a plain file or folder, read from the file system.
using System;
using System.IO;

namespace ExpTreeLib
{
	public class CShItem
	{
		private FileSystemInfo info;
		
		private CShItem(FileSystemInfo info)
		{
			this.info = info;
		}
		
		/// <summary>
		/// The item at path, or null where no file or folder is there.
		/// </summary>
		public static CShItem GetCShItem(string path)
		{
			if (Directory.Exists(path))
			{
				return new CShItem(new DirectoryInfo(path));
			}
			if (File.Exists(path))
			{
				return new CShItem(new FileInfo(path));
			}
			return null;
		}
		
		/// <summary>
		/// The user's desktop folder, or the home folder where there is none.
		/// </summary>
		public static CShItem GetDeskTop()
		{
			CShItem desktop = GetCShItem(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
			return desktop ?? GetCShItem(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
		}
		
		public string Path
		{
			get { return info.FullName; }
		}
		
		public bool IsFolder
		{
			get { return info is DirectoryInfo; }
		}
		
		/// <summary>
		/// The containing folder, or null at a root.
		/// </summary>
		public CShItem Parent
		{
			get
			{
				DirectoryInfo parent = IsFolder ? ((DirectoryInfo)info).Parent : ((FileInfo)info).Directory;
				return parent == null ? null : new CShItem(parent);
			}
		}
		
		public string DisplayName
		{
			get { return info.Name; }
		}
		
		public string TypeName
		{
			get
			{
				if (IsFolder)
				{
					return "File Folder";
				}
				return info.Extension.Length > 1 ? info.Extension.Substring(1).ToUpperInvariant() + " File" : "File";
			}
		}
		
		public long Length
		{
			get { return IsFolder ? 0 : ((FileInfo)info).Length; }
		}
		
		public DateTime CreationTime
		{
			get { return info.CreationTime; }
		}
		
		public DateTime LastWriteTime
		{
			get { return info.LastWriteTime; }
		}
		
		public DateTime LastAccessTime
		{
			get { return info.LastAccessTime; }
		}
		
		/// <summary>
		/// False for a read-only item.
		/// </summary>
		public bool CanDelete
		{
			get { return (info.Attributes & FileAttributes.ReadOnly) == 0; }
		}
	}
}
