/*
 * Runs each transform handler on the same five bytes, with 2 bits trimmed at the start and 1 at
 * the end. Each run must change only the 37 untrimmed bits.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Xunit;

public class TransformTests
{
	// 0x12 0x34 0x56 0x78 0x9A, shown with 2 bits trimmed from the start and 1 from the end.
	private const string Data = "0001001000110100010101100111100010011010";

	/// <summary>
	/// Loads a fresh copy of the bits and the reverseRemainder setting, runs the handler and
	/// returns the resulting bits.
	/// </summary>
	private static string transform(Ui ui, BitArray original, string handler, bool reverseRemainder)
	{
		ui.Set("ba", new BitArray(original));
		ui.Set("reverseRemainder", reverseRemainder);
		ui.Call(handler);
		return ui.Bits();
	}

	[Fact]
	public void TransformsChangeOnlyTheUntrimmedBits()
	{
		using (Ui ui = new Ui(Ui.TempFile(0x12, 0x34, 0x56, 0x78, 0x9A)))
		{
			Assert.Equal(Data, ui.Bits());
			((NumericUpDown)ui.Get("numTrimStart")).Value = 2;
			((NumericUpDown)ui.Get("numTrimEnd")).Value = 1;
			ui.Call("btnRedraw_Click");
			BitArray original = (BitArray)ui.Get("ba");

			// 37 bits make four groups of 8 plus 5 left over. With reverseRemainder off, bits 34
			// to 38 stay 01101; with it on, they become 10110. The first two bits and the last bit
			// are never changed.
			Assert.Equal("0000010010100010111001101001000111011010", transform(ui, original, "mnuTransformR8_Click", false));
			Assert.Equal("0000010010100010111001101001000111101100", transform(ui, original, "mnuTransformR8_Click", true));
			Assert.Equal("0010001011000100100100011110011010101100", transform(ui, original, "mnuTransformR16_Click", true));
			Assert.Equal("0001000111100110101000101100010010011010", transform(ui, original, "mnuTransformR32_Click", false));
			Assert.Equal("0010110010001111001101010001011000100100", transform(ui, original, "mnuTransformReverse_Click", false));
			Assert.Equal("0011010001010010001110001001011001011010", transform(ui, original, "mnuTransformByteSwap_Click", true));
			Assert.Equal("0010110111001011101010011000011101100100", transform(ui, original, "mnuTransformInvert_Click", false));

			// The reply sets the group width to 5, and the width is kept in rxval.
			ui.Answer("OK", "numBits", 5);
			Assert.Equal("0010010110000001010101110010001111001100", transform(ui, original, "mnuTransformRx_Click", true));
			Assert.Equal(5, ui.Get("rxval"));

			((NumericUpDown)ui.Get("numBitsPerRow")).Value = 5;
			ui.Call("btnRedraw_Click");
			// Row reverse uses the current bits per row, here 5.
			Assert.Equal("0010010110000001010101110010001111001010", transform(ui, original, "mnuTransformRowReverse_Click", false));
			// Rows are labelled from bit 2 in steps of 5.
			Assert.StartsWith("02: X..X.\n07: XX...\n", ((RichTextBox)ui.Get("richTextBox1")).Text);
		}
	}
}
