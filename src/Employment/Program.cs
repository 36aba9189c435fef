/*
 * Starts the Windows Forms message loop with FormMain as main window.
 */
using System;
using System.Windows.Forms;

namespace Employment
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new FormMain());
		}
	}
}
