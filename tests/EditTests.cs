/*
 * Drives Form1's Edit menu through Ui on a one-byte file 0xF0, whose bits are 11110000. Answers
 * are used in queue order: a refused answer shows a message, and the next dialog takes the next
 * queued answer. Each test checks the messages kept and the resulting bits.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using WinBit;
using Xunit;

public class EditTests
{
	[Fact]
	public void InsertBitsThenRedrawAndSave()
	{
		string copy = Path.GetTempFileName();
		using (Ui ui = new Ui(Ui.TempFile(0xF0)))
		{
			ui.messages.Clear();
			ui.Answer("OK", "numPos", 4, "txtBits", "");
			ui.Answer("OK", "txtBits", "01");
			ui.Call("mnuEditInsert_Click");
			Assert.Equal(new object[] { "Enter the bits to insert as 0s and 1s" }, ui.messages.ToArray());
			// "01" goes in at position 4, giving 1111 + 01 + 0000.
			Assert.Equal("1111010000", ui.Bits());

			ui.Call("btnRedraw_Click");
			Assert.Equal("0: XXXX.X....\n", ((RichTextBox)ui.Get("richTextBox1")).Text);
			Assert.Equal("Bits: 10", ((StatusBarPanel)ui.Get("sbBits")).Text);
			ui.Answer("Save", "ComboBox:1", copy);
			ui.Call("mnuFileSaveAs_Click");
			Assert.Equal(new byte[] { 0xF4 }, File.ReadAllBytes(copy));
		}
		File.Delete(copy);
	}

	[Fact]
	public void EditBitsShowsTheSpanAndReplacesIt()
	{
		BitArray ba = new BitArray(new bool[] { true, true, true, true, false, false, false, false });
		EditBitsForm f = new EditBitsForm(8, ba);
		((NumericUpDown)Ui.Find(f, "numPos")).Value = 2;
		((NumericUpDown)Ui.Find(f, "numCount")).Value = 4;
		// Position 2 and count 4 pick bits 2 to 5 of 11110000.
		Assert.Equal("1100", Ui.Find(f, "txtBits").Text);
		f.Dispose();

		using (Ui ui = new Ui(Ui.TempFile(0xF0)))
		{
			ui.messages.Clear();
			// Position 6 plus count 4 runs past the 8 bits, so this first answer is refused.
			ui.Answer("OK", "numPos", 6, "numCount", 4);
			ui.Answer("OK", "numPos", 2, "numCount", 4, "txtBits", "1x");
			ui.Answer("OK", "txtBits", "1");
			ui.Call("mnuEditEdit_Click");
			Assert.Equal(new object[] { "Choose at least one bit, all within the 8 bits of the data", "The new bits may hold only 0s and 1s" }, ui.messages.ToArray());
			// The four bits from position 2 become the single bit 1, giving 11 + 1 + 00.
			Assert.Equal("11100", ui.Bits());
		}
	}

	[Fact]
	public void DeleteBitsRemovesTheSpan()
	{
		using (Ui ui = new Ui(Ui.TempFile(0xF0)))
		{
			ui.messages.Clear();
			// A count of 0 is refused; count 4 then removes bits 2 to 5, leaving 11 and 00.
			ui.Answer("OK", "numPos", 2, "numCount", 0);
			ui.Answer("OK", "numCount", 4);
			ui.Call("mnuEditDelete_Click");
			Assert.Equal(new object[] { "Choose at least one bit, all within the 8 bits of the data" }, ui.messages.ToArray());
			Assert.Equal("1100", ui.Bits());
		}
	}

	[Fact]
	public void EditingWithNoFileSaysSo()
	{
		using (Ui ui = new Ui())
		{
			ui.Call("mnuEditInsert_Click");
			ui.Call("mnuEditEdit_Click");
			ui.Call("mnuEditDelete_Click");
			// The range starts at 1 to skip the message kept before these calls.
			Assert.Equal(new object[] { "No file loaded", "No file loaded", "No file loaded" }, ui.messages.GetRange(1, 3).ToArray());
		}
	}
}
