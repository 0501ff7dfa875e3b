using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Elvezo.Tests
{
	public class StartTests
	{
		/// <summary>
		/// The start as Main runs it, on a new class.data: the main window with its six tabs, the
		/// File/Options/Help menus and the class combo, the tab images from gfx/ and the embedded
		/// icon. File > Exit closes it, and closing leaves a new backup beside the exe.
		/// </summary>
		[Fact]
		public void StartsOnFreshDataAndExitLeavesBackup()
		{
			TestDb.Fresh();
			string[] before = TestDb.Backups();

			Velvito form = new Velvito();
			Assert.False(form.exitNow);
			TabControl tabs = TestApp.Get<TabControl>(form, "_tabMainControl");
			Assert.Equal(6, tabs.TabPages.Count);
			Assert.Equal(17, tabs.ImageList.Images.Count);
			Assert.Equal(16, form.Icon.Width);
			MenuStrip menu = TestApp.Get<MenuStrip>(form, "menuMainMenu");
			Assert.Equal(new[] { "&File", "&Options", "&Help" }, menu.Items.OfType<ToolStripMenuItem>().Select(i => i.Text));
			Assert.Contains(form._ComboGlobalOpenClass, menu.Items.Cast<ToolStripItem>());

			form.Show();
			TestApp.Get<ToolStripMenuItem>(form, "exitToolStripMenuItem").PerformClick();
			Assert.True(form.IsDisposed);
			string[] after = TestDb.Backups();
			Assert.NotEmpty(after.Except(before));
		}
	}
}
