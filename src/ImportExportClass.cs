/*
 * A window that copies the classroom data file between the program's startup folder and a folder
 * the user picks. Two Browse buttons share one handler, which records the chosen folder in
 * ExportPath or ImportPath and shows it in the matching read-only box. Export copies the
 * startup-folder file out to ExportPath. Import asks for confirmation, checks that the file exists
 * under ImportPath, copies it over the startup-folder file and then calls the main application's
 * post-import step. Both copies overwrite any file already at the target.
 */
#region Using Directives

using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

#endregion

namespace Elvezo {
	/// <summary>
	/// Window for importing and exporting classroom data.
	/// </summary>
	public class ImportExportClass : Form {

		#region Global Declarations

		/// <summary>
		/// Both paths are set only by BrowseClicked, when a folder is chosen; the export and
		/// import handlers add the data file name, and refuse to go on while theirs is unset.
		/// </summary>
		string ImportPath;
		string ExportPath;

		/// <summary>
		/// Designer controls, all built and wired to their handlers in InitializeComponent; the
		/// labels and the top text box only show fixed text.
		/// </summary>
		private System.Windows.Forms.TextBox _textImportExport;
		private System.Windows.Forms.GroupBox _groupImport;
		private System.Windows.Forms.GroupBox _groupExport;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox _textImportLocation;
		private System.Windows.Forms.Button _buttonImportBrowse;
		private System.Windows.Forms.Button _buttonImportData;
		private System.Windows.Forms.Button _buttonExportData;
		private System.Windows.Forms.TextBox _textExportLocation;
		private System.Windows.Forms.Button _buttonBrowseExport;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.FolderBrowserDialog _folderBrowser;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button _buttonCloseWindow;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

#region Source Code

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ImportExportClass"/> class.
		/// </summary>
		public ImportExportClass() {
			// Must run before anything else, since it creates every control the handlers use and
			// attaches the Click handlers.
			InitializeComponent();
		}

		#endregion

		#region Event Management

		/// <summary>
		/// Closes the window.
		/// </summary>
		/// <param name="sender">The object that sent the event.</param>
		/// <param name="e">The information about the event.</param>
		private void CloseWindow(object sender, System.EventArgs e) {
			Close();
		}

		/// <summary>
		/// Browses for the clicked folder item.
		/// </summary>
		/// <param name="sender">The object that sent the event.</param>
		/// <param name="e">The information about the event.</param>
		private void BrowseClicked(object sender, System.EventArgs e) {
			// A fresh dialog is built on every click, replacing (and disposing) the one before;
			// the last is disposed with the window.
			_folderBrowser.Dispose();
			_folderBrowser = new FolderBrowserDialog();
			// The sender alone picks the mode: only the export Browse button gives export
			// behaviour, and any other sender is handled as the import side.
			if (sender.Equals(_buttonBrowseExport)) {
				_folderBrowser.ShowNewFolderButton = true;
				_folderBrowser.Description = "Select folder to save your classroom data.";
			} else {
				_folderBrowser.ShowNewFolderButton = false;
				_folderBrowser.Description = "Select folder where you exported your classroom data.";
			}
			// Cancel keeps the folder chosen before.
			if (_folderBrowser.ShowDialog(this) != DialogResult.OK) {
				return;
			}
			if (sender.Equals(_buttonBrowseExport)) {
				ExportPath = _folderBrowser.SelectedPath;
				_textExportLocation.Text = ExportPath;
			} else {
				ImportPath = _folderBrowser.SelectedPath;
				_textImportLocation.Text = ImportPath;
			}
		}

		/// <summary>
		/// Exports the classroom data file to the selected folder.
		/// </summary>
		/// <param name="sender">The object that sent the event.</param>
		/// <param name="e">The information about the event.</param>
		private void ExportData(object sender, System.EventArgs e) {
			// ExportPath stays null until a folder has been chosen with the export Browse button,
			// so this stops a copy to a folder that was never set.
			if (ExportPath == null) {
				MessageBox.Show(this, "Please select the folder to save your classroom data in.", "No Folder Selected");
				return;
			}
			// Source and target share the same file name and are joined with a backslash. For
			// example, a startup folder A and a chosen folder B copy A\name to B\name.
			FileInfo file = new FileInfo(Application.StartupPath + "\\" +  Velvito.DB_NAME);
			try {
				// The true argument lets a repeated export replace the file left by an earlier
				// one. Any exception from the copy is reported with the one message below, which
				// names the chosen folder.
				file.CopyTo(ExportPath + "\\" + Velvito.DB_NAME, true);
				MessageBox.Show(this, "Classroom data has been exported.", "Export Completed");
			} catch(Exception) {
				string message = "Unable to copy your classroom data!\n";
				message += "Export has failed.\n\n";
				message += "Please make sure you have enough disk space and ample permissions ";
				message += "and access to write to the selected location:\n";
				message += ExportPath;
				MessageBox.Show(this, message, "Export Failed");
			}
		}

		/// <summary>
		/// Imports the exported class data.
		/// </summary>
		/// <param name="sender">The object that sent the event.</param>
		/// <param name="e">The information about the event.</param>
		private void ImportData(object sender, System.EventArgs e) {
			string message = "Importing data overwrites any data you may have previously saved.\n\n";
			message += "Are you sure you want to import classroom data?";
			// The second button, No, is the default, so pressing Enter without reading cancels the
			// overwrite.
			DialogResult result = MessageBox.Show(this, message, "Confirm Import",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			// Only No stops here; any other result carries on with the import.
			if (result == DialogResult.No) {
				return;
			}

			// Verify exported file exists.
			FileInfo file = new FileInfo(ImportPath + "\\" + Velvito.DB_NAME);
			// Checked before copying so a wrong or unchosen folder gets its own message; the
			// copy below can still fail for other reasons.
			if (ImportPath == null || !(file.Exists)) {
				message = "The Velvito exported clasroom data does not exist at the location specified.";
				message += "\n\nPlease select another directory and try again.";
				MessageBox.Show(this, message, "Exported Data Not Found");
				return;
			}

			try {
				// This overwrites the live data file in the startup folder.
				file.CopyTo(Application.StartupPath + "\\" + Velvito.DB_NAME, true);
				message = "The Velvito class data has been imported.";
				// This runs only after the copy succeeds and before the success message. An
				// exception thrown here is caught below and shown as a failed import, even though
				// the file has already been replaced.
				Velvito.mainApp.DatabaseImportedTasks();
				MessageBox.Show(this, message, "Import Completed");
			} catch (Exception) {
				message = "Unable to load your Velvito class data.\n";
				message += "Importing data has failed.\n\n";
				message += "Please make sure the exported file exists at the selected location\n";
				message += "and you do not have any classes open in Velvito.\n\n";
				message += "You cannot import data if you are currently using an existing set\n";
				message += "of classroom data.  To ensure you are not using existing data, you\n";
				message += "may restart Velvito, and try importing before opening any classes.";
				MessageBox.Show(this, message, "Import Failed");
			}
		}
		#endregion		

		#region Supporting Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">A value determining whether to release resources manually or not.</param>
		protected override void Dispose(bool disposing) {
			// The designer container is disposed only when it was created.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			if (disposing) {
				// The folder dialog is created on its own, outside the components container, and
				// BrowseClicked replaces it on each click. It therefore has to be disposed here,
				// or the last one would not be released.
				_folderBrowser.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportExportClass));
			this._textImportExport = new System.Windows.Forms.TextBox();
			this._groupImport = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this._buttonImportData = new System.Windows.Forms.Button();
			this._buttonImportBrowse = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this._textImportLocation = new System.Windows.Forms.TextBox();
			this._groupExport = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this._buttonExportData = new System.Windows.Forms.Button();
			this._textExportLocation = new System.Windows.Forms.TextBox();
			this._buttonBrowseExport = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this._folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this._buttonCloseWindow = new System.Windows.Forms.Button();
			this._groupImport.SuspendLayout();
			this._groupExport.SuspendLayout();
			this.SuspendLayout();
			// 
			// _textImportExport
			// 
			this._textImportExport.BackColor = System.Drawing.SystemColors.Control;
			this._textImportExport.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._textImportExport.Location = new System.Drawing.Point(12, 12);
			this._textImportExport.Multiline = true;
			this._textImportExport.Name = "_textImportExport";
			this._textImportExport.ReadOnly = true;
			this._textImportExport.Size = new System.Drawing.Size(422, 80);
			this._textImportExport.TabIndex = 0;
			this._textImportExport.TabStop = false;
			this._textImportExport.Text = resources.GetString("_textImportExport.Text");
			// 
			// _groupImport
			// 
			this._groupImport.Controls.Add(this.label3);
			this._groupImport.Controls.Add(this._buttonImportData);
			this._groupImport.Controls.Add(this._buttonImportBrowse);
			this._groupImport.Controls.Add(this.label1);
			this._groupImport.Controls.Add(this._textImportLocation);
			this._groupImport.Location = new System.Drawing.Point(12, 98);
			this._groupImport.Name = "_groupImport";
			this._groupImport.Size = new System.Drawing.Size(422, 100);
			this._groupImport.TabIndex = 1;
			this._groupImport.TabStop = false;
			this._groupImport.Text = "Import Classroom Data";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 62);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(295, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Select the folder that contains your exported \"class.data\" file.";
			// 
			// _buttonImportData
			// 
			this._buttonImportData.Location = new System.Drawing.Point(325, 71);
			this._buttonImportData.Name = "_buttonImportData";
			this._buttonImportData.Size = new System.Drawing.Size(75, 23);
			this._buttonImportData.TabIndex = 3;
			this._buttonImportData.Text = "Import Data";
			this._buttonImportData.UseVisualStyleBackColor = true;
			this._buttonImportData.Click += new System.EventHandler(this.ImportData);
			// 
			// _buttonImportBrowse
			// 
			this._buttonImportBrowse.Location = new System.Drawing.Point(325, 39);
			this._buttonImportBrowse.Name = "_buttonImportBrowse";
			this._buttonImportBrowse.Size = new System.Drawing.Size(75, 22);
			this._buttonImportBrowse.TabIndex = 2;
			this._buttonImportBrowse.Text = "Browse...";
			this._buttonImportBrowse.UseVisualStyleBackColor = true;
			this._buttonImportBrowse.Click += new System.EventHandler(this.BrowseClicked);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(130, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Location of data to import:";
			// 
			// _textImportLocation
			// 
			this._textImportLocation.Location = new System.Drawing.Point(6, 39);
			this._textImportLocation.Name = "_textImportLocation";
			this._textImportLocation.ReadOnly = true;
			this._textImportLocation.Size = new System.Drawing.Size(313, 20);
			this._textImportLocation.TabIndex = 0;
			// 
			// _groupExport
			// 
			this._groupExport.Controls.Add(this.label4);
			this._groupExport.Controls.Add(this._buttonExportData);
			this._groupExport.Controls.Add(this._textExportLocation);
			this._groupExport.Controls.Add(this._buttonBrowseExport);
			this._groupExport.Controls.Add(this.label2);
			this._groupExport.Location = new System.Drawing.Point(12, 204);
			this._groupExport.Name = "_groupExport";
			this._groupExport.Size = new System.Drawing.Size(422, 115);
			this._groupExport.TabIndex = 2;
			this._groupExport.TabStop = false;
			this._groupExport.Text = "Export Classroom Data";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(3, 76);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(261, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "This will save a \"class.data\" file to the folder selected.";
			// 
			// _buttonExportData
			// 
			this._buttonExportData.Location = new System.Drawing.Point(325, 86);
			this._buttonExportData.Name = "_buttonExportData";
			this._buttonExportData.Size = new System.Drawing.Size(75, 23);
			this._buttonExportData.TabIndex = 3;
			this._buttonExportData.Text = "Export Data";
			this._buttonExportData.UseVisualStyleBackColor = true;
			this._buttonExportData.Click += new System.EventHandler(this.ExportData);
			// 
			// _textExportLocation
			// 
			this._textExportLocation.Location = new System.Drawing.Point(6, 53);
			this._textExportLocation.Name = "_textExportLocation";
			this._textExportLocation.ReadOnly = true;
			this._textExportLocation.Size = new System.Drawing.Size(313, 20);
			this._textExportLocation.TabIndex = 2;
			// 
			// _buttonBrowseExport
			// 
			this._buttonBrowseExport.Location = new System.Drawing.Point(325, 50);
			this._buttonBrowseExport.Name = "_buttonBrowseExport";
			this._buttonBrowseExport.Size = new System.Drawing.Size(75, 23);
			this._buttonBrowseExport.TabIndex = 1;
			this._buttonBrowseExport.Text = "Browse...";
			this._buttonBrowseExport.UseVisualStyleBackColor = true;
			this._buttonBrowseExport.Click += new System.EventHandler(this.BrowseClicked);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 37);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(113, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Location to save data:";
			// 
			// _buttonCloseWindow
			// 
			this._buttonCloseWindow.Location = new System.Drawing.Point(359, 325);
			this._buttonCloseWindow.Name = "_buttonCloseWindow";
			this._buttonCloseWindow.Size = new System.Drawing.Size(75, 23);
			this._buttonCloseWindow.TabIndex = 3;
			this._buttonCloseWindow.Text = "Close";
			this._buttonCloseWindow.UseVisualStyleBackColor = true;
			this._buttonCloseWindow.Click += new System.EventHandler(this.CloseWindow);
			// 
			// ImportExportClass
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(446, 352);
			this.Controls.Add(this._buttonCloseWindow);
			this.Controls.Add(this._groupExport);
			this.Controls.Add(this._groupImport);
			this.Controls.Add(this._textImportExport);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportExportClass";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Import and Export Classes";
			this._groupImport.ResumeLayout(false);
			this._groupImport.PerformLayout();
			this._groupExport.ResumeLayout(false);
			this._groupExport.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

#endregion	// End Source Code

	}		// End Class

}			// End Namespace
