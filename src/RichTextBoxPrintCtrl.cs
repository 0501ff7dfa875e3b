using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Elvezo
{
	/// <summary>
	/// A RichTextBox that prints its text one page at a time. Drawing is managed (no user32), so it
	/// works on Mono and with no parent window. The text goes on paper in the control's own font:
	/// the fonts set on runs of it (e.g. bold headings) are not kept.
	/// </summary>
	public class RichTextBoxPrintCtrl : RichTextBox
	{
		#region Methods
		/// <summary>
		/// Draws the text from charFrom up to charTo (at most the end of the text) within
		/// e.MarginBounds, as many whole lines as fit, and returns the index of the first
		/// character not printed.
		/// </summary>
		public int Print(int charFrom, int charTo, PrintPageEventArgs e)
		{
			string text = Text.Substring(charFrom, Math.Min(charTo, TextLength) - charFrom);
			int fitted, lines;
			using(StringFormat format = new StringFormat(StringFormatFlags.LineLimit))
			{
				e.Graphics.MeasureString(text, Font, e.MarginBounds.Size, format, out fitted, out lines);
				e.Graphics.DrawString(text.Substring(0, fitted), Font, Brushes.Black, e.MarginBounds, format);
			}
			return charFrom + fitted;
		}
		#endregion
	}
}
