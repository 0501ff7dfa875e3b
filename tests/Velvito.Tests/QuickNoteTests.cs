using System.Windows.Forms;
using Xunit;

namespace Elvezo.Tests
{
	public class QuickNoteTests
	{
		/// <summary>
		/// QuickNotes as the menu opens them (making the notes table on first use): a student's note
		/// shows under the student, a class note under the class, each apart; another class has neither.
		/// </summary>
		[Fact]
		public void StudentAndClassNotesAreSavedAndShownApart()
		{
			int[] classes = TestApp.StartWith("Art", "Math");
			int art = classes[0], math = classes[1];
			int annId = TestApp.AddStudent(math, "Ann", "Lee");
			Assert.False(DADB.DoesTableExist("notes"));
			DADB.CreateStudentClassNotesTable();
			AddQuickNoteDialog dialog = new AddQuickNoteDialog();
			RichTextBox shown = TestApp.Get<RichTextBox>(dialog, "richTextAllNotes");
			TextBox note = TestApp.Get<TextBox>(dialog, "textNewNote");

			TestApp.Get<ComboBox>(dialog, "comboSelectStudent").SelectedValue = annId;
			note.Text = "Left early";
			TestApp.Click(dialog, "buttonSaveNewNote_Click");
			Assert.EndsWith(" - Left early", shown.Text.Trim());
			Assert.Equal("", note.Text);

			TestApp.Get<RadioButton>(dialog, "radioClassNote").Checked = true;
			Assert.Equal("", shown.Text);
			note.Text = "Fire drill";
			TestApp.Click(dialog, "buttonSaveNewNote_Click");
			Assert.EndsWith(" - Fire drill", shown.Text.Trim());
			Assert.DoesNotContain("Left early", shown.Text);

			TestApp.Get<RadioButton>(dialog, "radioClassNote").Checked = false;
			Assert.EndsWith(" - Left early", shown.Text.Trim());
			Assert.DoesNotContain("Fire drill", shown.Text);

			TestApp.OpenClass(art);
			Assert.Empty(DADB.GetQuickNotes(0).Tables["notes"].Rows);
		}
	}
}
