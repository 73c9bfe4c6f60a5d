using System;
using System.Windows.Forms;

namespace NemesisIIGUI
{
	/// <summary>
	/// Must run before any window is created, or Windows Forms throws.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
	}
}
