using System;
using System.Windows.Forms;

namespace Elvezo
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application. The main window sets exitNow when it finds
		/// no class.data beside the exe, and is then not run.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Velvito form = new Velvito();
			if (!form.exitNow)
				Application.Run(form);
		}
	}
}
