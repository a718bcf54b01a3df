/*
 * Drives the main form through the Ui helper and checks what each file command leaves behind. The
 * commands come from the command line, the Open, Save As and Close menus, the recent-files list
 * and the toolbar. Checks read controls and private fields by name: the text, hex and picture
 * views, the status bar, the window title and the recorded messages. Ui.Answer queues the reply to
 * the next dialog, so it must come before the Call that opens that dialog. Temporary copies are
 * deleted at the end of each test that writes them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

public class FileTests
{
	[Fact]
	public void StartShowsTheFileNamedOnTheCommandLine()
	{
		// 0x41 0x0F is 01000001 00001111. With 'X' for one and '.' for zero, that gives the row
		// ".X.....X....XXXX". Bit 0 is a zero, so pixel 0 is white, and bit 1 is a one, so pixel 1
		// is black.
		string file = Ui.TempFile(0x41, 0x0F);
		using (Ui ui = new Ui(file))
		{
			Assert.Equal("WinBit - " + file, ui.form.Text);
			// The first recorded message is the trial notice that every start shows.
			Assert.Contains("This demo version will expire in", (string)ui.messages[0]);
			Assert.Equal("0: .X.....X....XXXX\n", ((RichTextBox)ui.Get("richTextBox1")).Text);
			Assert.StartsWith("0: 41 0F ", ((RichTextBox)ui.Get("richTextBox2")).Text);
			Bitmap bm = (Bitmap)((PictureBox)ui.Get("pictureBox1")).Image;
			Assert.Equal(Color.White.ToArgb(), bm.GetPixel(0, 0).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), bm.GetPixel(1, 0).ToArgb());
			Assert.Equal("Bits: 16", ((StatusBarPanel)ui.Get("sbBits")).Text);
		}

		// A path that does not exist leaves the plain title and no BitArray loaded.
		using (Ui ui = new Ui(file + ".missing"))
		{
			Assert.Equal("WinBit", ui.form.Text);
			Assert.Null(ui.Get("ba"));
		}
	}

	[Fact]
	public void OpenSaveAsCloseAndRecentFiles()
	{
		string file = Ui.TempFile(0xA5, 0x01, 0xFF);
		string copy = file + ".out";
		using (Ui ui = new Ui())
		{
			// The reply fills the second ComboBox of the file dialog with the path and presses
			// Open.
			ui.Answer("Open", "ComboBox:1", file);
			ui.Call("mnuFileOpen_Click");
			Assert.Equal("101001010000000111111111", ui.Bits());
			Assert.Equal(file, ui.form.Text.Substring("WinBit - ".Length));
			MenuItem recent = (MenuItem)ui.Get("mnuFileRecent");
			// The recent list shows only the file name, not the full path.
			Assert.Equal(Path.GetFileName(file), recent.MenuItems[0].Text);

			ui.Answer("Save", "ComboBox:1", copy);
			ui.Call("mnuFileSaveAs_Click");
			Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(copy));

			ui.Call("mnuFileClose_Click");
			Assert.Null(ui.Get("ba"));
			Assert.Equal("WinBit", ui.form.Text);

			// After Close, the recent entry reloads the file: 3 bytes give 24 bits.
			recent.MenuItems[0].PerformClick();
			Assert.Equal(24, ((System.Collections.BitArray)ui.Get("ba")).Count);

			// A FileShare.None lock held by this stream makes the program's read fail, which
			// produces "Failed to read file".
			using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.None))
				recent.MenuItems[0].PerformClick();
			Assert.Equal("Failed to read file", ui.messages[ui.messages.Count - 1]);

			// Once the file is deleted, the same entry gives a different message that names the
			// full path.
			File.Delete(file);
			recent.MenuItems[0].PerformClick();
			Assert.Equal("Could not find the file:\n" + file, ui.messages[ui.messages.Count - 1]);
		}
		File.Delete(copy);
	}

	[Fact]
	public void RedrawTrimsAndSavesTheUntrimmedRange()
	{
		using (Ui ui = new Ui())
		{
			ui.Call("btnRedraw_Click");
			Assert.Equal("Nothing to redraw", ui.messages[ui.messages.Count - 1]);
		}

		// F0 0F 33 is 11110000 00001111 00110011. Trimming 4 bits at the start and 3 at the end
		// leaves bits 4 to 20, which is 17 bits. With 4 bits per row and each row labelled by its
		// absolute bit index, they read 0000, 0000, 1111, 0011 and a last row with the single bit
		// 0.
		string file = Ui.TempFile(0xF0, 0x0F, 0x33);
		string copy = file + ".out";
		using (Ui ui = new Ui(file))
		{
			((NumericUpDown)ui.Get("numBitsPerRow")).Value = 4;
			((NumericUpDown)ui.Get("numTrimStart")).Value = 4;
			((NumericUpDown)ui.Get("numTrimEnd")).Value = 3;
			ui.Call("btnRedraw_Click");
			Assert.Equal("04: ....\n08: ....\n12: XXXX\n16: ..XX\n20: .\n", ((RichTextBox)ui.Get("richTextBox1")).Text);
			Assert.Equal("Bits: 17", ((StatusBarPanel)ui.Get("sbBits")).Text);

			ui.Answer("Save", "ComboBox:1", copy);
			ui.Call("mnuFileSaveAs_Click");
			// 0x00 and 0xF3 are bits 4 to 19 of the data, so the trimmed bits are not written.
			Assert.Equal(new byte[] { 0x00, 0xF3 }, File.ReadAllBytes(copy));
		}
		File.Delete(copy);
	}

	[Fact]
	public void ScrollBarsMoveTheViews()
	{
		// Byte 80 starts at bit 640, which is row 80 at 8 bits per row. The 3200 bits get
		// four-digit addresses.
		byte[] data = new byte[400];
		data[80] = 0xAB;
		using (Ui ui = new Ui(Ui.TempFile(data)))
		{
			((NumericUpDown)ui.Get("numBitsPerRow")).Value = 8;
			ui.Call("btnRedraw_Click");

			((ScrollBar)ui.Get("vScrollText")).Value = 80;
			ui.Call("vScrollText_Scroll");
			Assert.StartsWith("0640: X.X.X.XX\n", ((RichTextBox)ui.Get("richTextBox1")).Text);

			((NumericUpDown)ui.Get("numTrimEnd")).Value = 3000;
			((NumericUpDown)ui.Get("numTrimStart")).Value = 100;
			// After trimming, the address of the first shown row is trimStart plus scroll value
			// times bits per row: 100 + 377 * 8 = 3116. That lies in the trimmed end, so the row
			// holds no bits.
			ui.Call("btnRedraw_Click");
			((ScrollBar)ui.Get("vScrollText")).Value = 377;
			ui.Call("vScrollText_Scroll");
			Assert.Equal("3116: ", ((RichTextBox)ui.Get("richTextBox1")).Text);
			((NumericUpDown)ui.Get("numTrimStart")).Value = 0;
			((NumericUpDown)ui.Get("numTrimEnd")).Value = 0;
			ui.Call("btnRedraw_Click");

			((ScrollBar)ui.Get("vScrollHex")).Value = 80;
			ui.Call("vScrollHex_Scroll");
			Assert.StartsWith("0640: AB ", ((RichTextBox)ui.Get("richTextBox2")).Text);

			((TabControl)ui.Get("tabControl1")).SelectedIndex = 1;
			((ScrollBar)ui.Get("vScroll")).Value = 80;
			// 0xAB is 10101011, so the top-left pixel is black and the next one is white.
			ui.Call("vScroll_Scroll");
			Bitmap bm = (Bitmap)((PictureBox)ui.Get("pictureBox1")).Image;
			Assert.Equal(Color.Black.ToArgb(), bm.GetPixel(0, 0).ToArgb());
			Assert.Equal(Color.White.ToArgb(), bm.GetPixel(1, 0).ToArgb());
		}
	}

	[Fact]
	public void ToolbarButtonRunsItsMenuCommandUnlessDisabled()
	{
		string file = Ui.TempFile(0x01);
		using (Ui ui = new Ui())
		{
			ToolBar toolbar = (ToolBar)ui.Get("dotNetToolbar1");
			// With no file loaded, the search button shows nothing, and the only message is still
			// the trial notice.
			click(toolbar, (ToolBarButton)ui.Get("tbSearch"));
			Assert.Single(ui.messages);

			ui.Answer("Open", "ComboBox:1", file);
			click(toolbar, (ToolBarButton)ui.Get("tbOpen"));
			Assert.Equal("00000001", ui.Bits());
		}
	}

	/// <summary>
	/// Simulates a left click four pixels inside the button by invoking ToolBar's protected
	/// OnMouseDown and OnMouseUp through reflection. DoEvents then processes the messages the click
	/// queued.
	/// </summary>
	private static void click(ToolBar toolbar, ToolBarButton button)
	{
		Point p = new Point(button.Rectangle.X + 4, button.Rectangle.Y + 4);
		foreach (string name in new string[] { "OnMouseDown", "OnMouseUp" })
			typeof(ToolBar).GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(toolbar, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
		Application.DoEvents();
	}

	[Fact]
	public void ExitSavesTheSettingsAndCloses()
	{
		using (Ui ui = new Ui())
		{
			// Exit writes the settings file and hides the form.
			ui.Call("mnuFileExit_Click");
			Assert.False(ui.form.Visible);
			Assert.True(File.Exists(Ui.Settings));
		}
		File.Delete(Ui.Settings);
	}
}
