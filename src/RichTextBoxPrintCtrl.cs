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
			Rectangle area = e.MarginBounds;
			int fitted, lines;
			// Mono's printer pages measure and place text in points whatever their unit, so the
			// page is laid out on a bitmap of 300 pixels to the inch, in the font sized in those
			// pixels, and drawn as one image, which every kind of page places alike.
			using(Bitmap page = new Bitmap(area.Width * 3, area.Height * 3))
			using(Graphics g = Graphics.FromImage(page))
			using(Font font = new Font(Font.FontFamily, Font.SizeInPoints * 300 / 72, Font.Style, GraphicsUnit.Pixel))
			using(StringFormat format = new StringFormat(StringFormatFlags.LineLimit))
			{
				g.MeasureString(text, font, page.Size, format, out fitted, out lines);
				g.DrawString(text.Substring(0, fitted), font, Brushes.Black, new RectangleF(0, 0, page.Width, page.Height), format);
				e.Graphics.DrawImage(page, area);
			}
			return charFrom + fitted;
		}
		#endregion
	}
}
