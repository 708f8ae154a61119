// Stand-in for the Windows shell's COM object (Shell32.ShellClass). There is no COM here:
// each call hands the path to the desktop's opener, xdg-open, found on PATH.
using System.Diagnostics;

namespace Shell32
{
	public class ShellClass
	{
		public void Open(object vDir)
		{
			Process.Start("xdg-open", "\"" + vDir + "\"");
		}
		
		public void Explore(object vDir)
		{
			Open(vDir);
		}
	}
}
