// Stand-in for ExpTreeLib's SystemImageListManager, which shares the Windows shell's system
// image lists. Here the shared lists hold one placeholder image for folders and one for files.
using System.Drawing;
using System.Windows.Forms;

namespace ExpTreeLib
{
	public class SystemImageListManager
	{
		private const int FolderIndex = 0;
		private const int FileIndex = 1;
		
		private static ImageList largeImageList = NewImageList(32);
		private static ImageList smallImageList = NewImageList(16);
		
		private static ImageList NewImageList(int size)
		{
			ImageList list = new ImageList();
			list.ImageSize = new Size(size, size);
			list.Images.Add(new Bitmap(size, size)); // folder
			list.Images.Add(new Bitmap(size, size)); // file
			return list;
		}
		
		public static void SetListViewImageList(ListView listView, bool forLargeIcons, bool forceUpdate)
		{
			if (forLargeIcons)
			{
				listView.LargeImageList = largeImageList;
			}
			else
			{
				listView.SmallImageList = smallImageList;
			}
		}
		
		/// <summary>
		/// The item's index in both the large and the small list.
		/// </summary>
		public static int GetIconIndex(ref CShItem item, bool open, bool selected)
		{
			return item != null && item.IsFolder ? FolderIndex : FileIndex;
		}
	}
}
