/*
 * Runs the main form's message loop on an STA thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace RenreNor
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
