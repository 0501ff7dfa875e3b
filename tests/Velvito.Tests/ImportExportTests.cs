using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Elvezo.Tests
{
	public class ImportExportTests
	{
		/// <summary>
		/// File > Import/Export Classroom Data: export wants a chosen folder; a folder dialog
		/// cancelled keeps the one chosen before; the exported file is imported back over later
		/// changes.
		/// </summary>
		[Fact]
		public void ClassroomDataIsExportedToTheChosenFolderAndImportedBack()
		{
			TestApp.MainWindow();
			DADB.AddNewClass("Biology");
			string folder = Folder("exported"), other = Folder("elsewhere");
			ImportExportClass window = new ImportExportClass();

			Assert.Equal(new[] { "No Folder Selected" }, TestApp.Answering(DialogResult.OK, () => TestApp.Click(window, "ExportData")));
			Browse(window, "_buttonBrowseExport", DialogResult.OK, folder);
			Browse(window, "_buttonBrowseExport", DialogResult.Cancel, other);
			Assert.Equal(folder, TestApp.Get<TextBox>(window, "_textExportLocation").Text);
			Assert.Equal(new[] { "Export Completed" }, TestApp.Answering(DialogResult.OK, () => TestApp.Click(window, "ExportData")));
			Assert.True(File.Exists(Path.Combine(folder, Velvito.DB_NAME)));
			Assert.False(File.Exists(Path.Combine(other, Velvito.DB_NAME)));

			DADB.AddNewClass("Chemistry");
			Assert.Equal(new[] { "Confirm Import", "Exported Data Not Found" }, TestApp.Answering(DialogResult.Yes, () => TestApp.Click(window, "ImportData")));
			Browse(window, "_buttonImportBrowse", DialogResult.OK, folder);
			Assert.Equal(new[] { "Confirm Import", "Import Completed" }, TestApp.Answering(DialogResult.Yes, () => TestApp.Click(window, "ImportData")));
			Assert.True(DADB.ClassExists("Biology"));
			Assert.False(DADB.ClassExists("Chemistry"));
			window.Dispose();
		}

		private static string Folder(string name)
		{
			string path = Path.Combine(Application.StartupPath, name);
			if(Directory.Exists(path))
				Directory.Delete(path, true);
			return Directory.CreateDirectory(path).FullName;
		}

		/// <summary>
		/// Clicks the Browse button; in the folder dialog the user goes to the folder, then
		/// answers with the given button.
		/// </summary>
		private static void Browse(ImportExportClass window, string button, DialogResult answer, string folder)
		{
			Timer choose = new Timer();
			choose.Interval = 10;
			choose.Tick += delegate { TestApp.Get<FolderBrowserDialog>(window, "_folderBrowser").SelectedPath = folder; };
			choose.Start();
			try
			{
				TestApp.Answering(answer, () => TestApp.Call(window, "BrowseClicked", TestApp.Get<Button>(window, button), EventArgs.Empty));
			}
			finally
			{
				choose.Dispose();
			}
		}
	}
}
