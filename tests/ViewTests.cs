/*
 * Checks that preference changes show in the views after a redraw. It also covers the font choice,
 * the bit statistics, and the About, Disclaimer and Help commands, which are read back from the
 * recorded messages and dialogs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

public class ViewTests
{
	[Fact]
	public void PreferencesShowInTheViewsAfterRedraw()
	{
		// 17 bytes give 136 bits, so the text view uses three-digit addresses. In hex byte
		// addressing, the row at byte 16 is labelled 010.
		byte[] data = new byte[17];
		data[0] = 0x41;
		using (Ui ui = new Ui(Ui.TempFile(data)))
		{
			((NumericUpDown)ui.Get("numBitsPerRow")).Value = 8;
			ui.messages.Clear();
			// An empty character for 0 is rejected, and the next reply sets '0' and '1'.
			ui.Answer("OK", "txt0", "", "txt1", "1");
			ui.Answer("OK", "txt0", "0", "btnColOne", Color.Red, "btnBack", Color.Navy, "rbAdrByteHex", true);
			ui.Call("mnuEditPrefs_Click");
			Assert.Equal(new object[] { "Enter one character for 0 and one for 1" }, ui.messages.ToArray());

			ui.Call("btnRedraw_Click");
			RichTextBox text = (RichTextBox)ui.Get("richTextBox1");
			Assert.StartsWith("000: 01000001\n008: 00000000\n", text.Text);
			Assert.Equal(Color.Navy.ToArgb(), text.BackColor.ToArgb());
			Assert.Contains("\n010: 00 ", ((RichTextBox)ui.Get("richTextBox2")).Text);
			Assert.Equal(Color.Red.ToArgb(), ((Bitmap)((PictureBox)ui.Get("pictureBox1")).Image).GetPixel(1, 0).ToArgb());
		}
	}

	[Fact]
	public void FontGoesToTheTextAndHexViews()
	{
		using (Ui ui = new Ui())
		{
			// Item 7 of the font dialog's size list gives 14 points, and the size goes to both
			// text boxes.
			ui.Answer("OK", "MouseWheelListBox:0", 7);
			ui.Call("mnuEditFont_Click");
			Assert.Equal(14, ((RichTextBox)ui.Get("richTextBox1")).Font.Size);
			Assert.Equal(14, ((RichTextBox)ui.Get("richTextBox2")).Font.Size);
		}
	}

	[Fact]
	public void StatisticsCountTheBits()
	{
		using (Ui ui = new Ui())
		{
			ui.Answer("OK");
			ui.Call("mnuViewStats_Click");
			// Each dialog is recorded as title|text. With no data, both percentages are 0.00%.
			Assert.Equal("Statistics|Bits: 0\nBytes: 0\n\nOnes: 0 (0.00%)\nZeros: 0 (0.00%)", ui.dialogs[0]);
		}

		using (Ui ui = new Ui(Ui.TempFile(0x41, 0x0F)))
		{
			ui.Answer("OK");
			ui.Call("mnuViewStats_Click");
			// 0x41 has 2 ones and 0x0F has 4, so 6 of 16 bits are ones: 37.50% ones and 62.50%
			// zeros.
			Assert.Equal("Statistics|Bits: 16\nBytes: 2\n\nOnes: 6 (37.50%)\nZeros: 10 (62.50%)", ui.dialogs[0]);
		}
	}

	[Fact]
	public void AboutDisclaimerAndHelp()
	{
		using (Ui ui = new Ui())
		{
			ui.Answer("OK");
			ui.Call("mnuHelpAbout_Click");
			Assert.StartsWith("About WinBit|WinBit\n\nEdition: demo", (string)ui.dialogs[0]);

			ui.Answer("OK");
			ui.Call("mnuHelpDisclaimer_Click");
			Assert.Contains("without warranty of any kind", (string)ui.dialogs[1]);

			// With no help file present, a message says so.
			ui.Call("mnuHelpHelp_Click");
			Assert.StartsWith("Help not found!", (string)ui.messages[ui.messages.Count - 1]);
		}
	}
}
