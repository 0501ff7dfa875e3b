using System;
using System.Collections;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Elvezo.Tests
{
	/// <summary>
	/// The three print jobs, from their Print buttons through the print dialog, rendered by the form's
	/// own PrintDocument into a print preview (this machine has no printer, only a PDF queue).
	/// </summary>
	public class PrintTests
	{
		/// <summary>
		/// On the Lesson Plans tab: a viewed plan prints its styled copy whole, over several pages,
		/// whatever the user cut from the box on screen.
		/// </summary>
		[Fact]
		public void LessonPlanPrintsEveryPage()
		{
			TestDb.Fresh();
			DADB.AddNewLessonPlan("Fractions", 0, 0, 45, "Paper", string.Join("\n", Steps(150)), "Add fractions", "Games");
			VelvitoLessonPlans tab = new VelvitoLessonPlans();
			TestApp.Get<ListBox>(tab, "_listFoundLessons").SelectedIndex = 0;
			TestApp.Click(tab, "DisplaySelectedLessonPlan");
			TestApp.Enter(tab, "_richTextLessonPlan", "Fractions");
			PrintsEveryCharacter(tab, "_buttonPrintLessonPlan_Click", TestApp.Get<RichTextBoxPrintCtrl>(tab, "textLessonPlanPreview"));
		}

		/// <summary>
		/// A lesson-plan reminder opened from the Today tab prints the whole plan likewise.
		/// </summary>
		[Fact]
		public void LessonPlanReminderPrintsEveryPage()
		{
			TestDb.Fresh();
			DADB.AddNewLessonPlan("Fractions", 0, 0, 45, "Paper", string.Join("\n", Steps(150)), "Add fractions", "Games");
			DADB.AddNewLessonPlanReminder(1, 0, DateTime.Today);
			ViewLessonPlanReminder view = new ViewLessonPlanReminder(1);
			TestApp.Enter(view, "_textLessonPlan", "Fractions");
			PrintsEveryCharacter(view, "_buttonPrintLessonPlan_Click", TestApp.Get<RichTextBoxPrintCtrl>(view, "textLessonPlanPreview"));
		}

		/// <summary>
		/// QuickNotes prints every note shown.
		/// </summary>
		[Fact]
		public void QuickNotesPrintEveryPage()
		{
			TestDb.Fresh();
			Velvito.SELECTED_CLASS = DADB.AddNewClass("Math");
			DADB.CreateStudentClassNotesTable();
			foreach(string step in Steps(80))
				DADB.SaveQuickNote(0, step);
			AddQuickNoteDialog dialog = new AddQuickNoteDialog();
			TestApp.Get<RadioButton>(dialog, "radioClassNote").Checked = true;
			PrintsEveryCharacter(dialog, "buttonPrintNotes_Click", TestApp.Get<RichTextBoxPrintCtrl>(dialog, "richTextAllNotes"));
		}

		private static string[] Steps(int count)
		{
			return Enumerable.Range(1, count).Select(i => "Step " + i + ": cut the shape into equal parts, name each part as a fraction and compare it with a partner's.").ToArray();
		}

		/// <summary>
		/// Clicks Print, answers the print dialog with its Print button, and checks that the pages
		/// end (at most 50 are let through) with the last page reaching the end of the box's text.
		/// </summary>
		private static void PrintsEveryCharacter(object form, string printButton, RichTextBoxPrintCtrl box)
		{
			PrintDocument document = TestApp.Get<PrintDocument>(form, "printDocument1");
			Assert.Same(document, TestApp.Get<PrintDialog>(form, "printDialog1").Document);
			PreviewPrintController preview = new PreviewPrintController();
			document.PrintController = preview;
			int pages = 0, reached = 0;
			document.PrintPage += (sender, e) =>
			{
				reached = TestApp.Get<int>(form, "checkPrint");
				e.HasMorePages &= ++pages < 50;
			};
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach(Form open in new ArrayList(Application.OpenForms))
					if(open.Modal && open.AcceptButton != null && open.DialogResult == DialogResult.None)
						open.AcceptButton.PerformClick();
			};
			timer.Start();
			try
			{
				TestApp.Click(form, printButton);
			}
			finally
			{
				timer.Dispose();
			}
			Assert.Equal(pages, preview.GetPreviewPageInfo().Length);
			Assert.InRange(pages, 2, 49);
			Assert.Equal(box.TextLength, reached);
		}
	}
}
