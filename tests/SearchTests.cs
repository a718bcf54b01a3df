/*
 * Checks searches for bit patterns, for hex digits and for a saved list of named patterns. It also
 * covers stopping a search and clearing the marks. Results are read from searchResArray, the
 * recorded messages and the colours of the picture and text views. When a queued reply is
 * rejected, the dialog opens again and takes the next queued reply, so invalid and valid replies
 * can be lined up ahead of a single Call.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using WinBit;
using Xunit;

public class SearchTests
{
	/// <summary>
	/// Returns the colour of column x in the picture's top row.
	/// </summary>
	private static Color pixel(Ui ui, int x)
	{
		return ((Bitmap)((PictureBox)ui.Get("pictureBox1")).Image).GetPixel(x, 0);
	}

	/// <summary>
	/// Reading a colour needs a selection, so this moves the text view's selection to that one
	/// character.
	/// </summary>
	private static Color textColor(Ui ui, int index)
	{
		RichTextBox text = (RichTextBox)ui.Get("richTextBox1");
		text.Select(index, 1);
		return text.SelectionColor;
	}

	[Fact]
	public void FindCountsAndMarksTheHitsInTheUntrimmedRange()
	{
		// 0x0F 0xF0 is 00001111 11110000, which has ones at bits 4 to 11. The hits for "11" are 4,
		// 6, 8 and 10, so after each hit the search continues past its end and hits never overlap.
		using (Ui ui = new Ui(Ui.TempFile(0x0F, 0xF0)))
		{
			ui.messages.Clear();
			// An empty pattern and "12" are each rejected with the same message, and the third
			// reply is accepted.
			ui.Answer("OK", "txtPattern", "");
			ui.Answer("OK", "txtPattern", "12");
			ui.Answer("OK", "txtPattern", "11", "btnColor", Color.Red);
			ui.Call("mnuEditSearch_Click");
			Assert.Equal(new object[] { "Enter a bit pattern of 0s and 1s", "Enter a bit pattern of 0s and 1s", "4 occurrences found" }, ui.messages.ToArray());
			SearchResult res = (SearchResult)((ArrayList)ui.Get("searchResArray"))[0];
			Assert.Equal(new int[] { 4, 6, 8, 10 }, res.positions);
			Assert.Equal(Color.White.ToArgb(), pixel(ui, 3).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), pixel(ui, 4).ToArgb());
			// The row prefix "0: " is three characters, so bit 4 sits at text index 7.
			Assert.Equal(Color.Red.ToArgb(), textColor(ui, 3 + 4).ToArgb());

			((NumericUpDown)ui.Get("numTrimStart")).Value = 5;
			ui.Call("btnRedraw_Click");
			ui.messages.Clear();
			ui.Answer("OK", "txtPattern", "1111", "chkShowPositions", false);
			ui.Call("mnuEditSearch_Click");
			Assert.Equal("1 occurrences found", ui.messages[0]);

			// With the count option off, no new message is added.
			ui.Answer("OK", "txtPattern", "1010", "chkShowNbOccurences", false);
			ui.Call("mnuEditSearch_Click");
			Assert.Single(ui.messages);

			((NumericUpDown)ui.Get("numBitsPerRow")).Value = 4;
			((NumericUpDown)ui.Get("numTrimStart")).Value = 4;
			((NumericUpDown)ui.Get("numTrimEnd")).Value = 4;
			ui.Call("btnRedraw_Click");
			ui.Answer("OK", "txtPattern", "11111", "btnColor", Color.Red, "chkShowNbOccurences", false);
			ui.Call("mnuEditSearch_Click");
			// Bits 4 to 11 show as two rows. Text index 3 is bit 4 and index 11 is bit 8, so a hit
			// that runs across a row break is coloured in both rows.
			Assert.Equal("4: XXXX\n8: XXXX\n", ((RichTextBox)ui.Get("richTextBox1")).Text);
			Assert.Equal(Color.Red.ToArgb(), textColor(ui, 3).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), textColor(ui, 11).ToArgb());
		}
	}

	[Fact]
	public void DemoKeepsOneSetOfMarksAndClearRemovesThem()
	{
		using (Ui ui = new Ui(Ui.TempFile(0x0F, 0xF0)))
		{
			// Only one set of marks is kept: the second search warns, replaces the first result,
			// colours its own hit at bit 0 green and turns the earlier hit at bit 4 back to plain
			// colours.
			ui.Answer("OK", "txtPattern", "1111", "chkShowNbOccurences", false);
			ui.Call("mnuEditSearch_Click");
			ui.messages.Clear();
			ui.Answer("OK", "txtPattern", "0000", "btnColor", Color.Green, "chkShowNbOccurences", false);
			ui.Call("mnuEditSearch_Click");
			Assert.StartsWith("Since this is the demo version of WinBit the results from the previous query will no longer be visible.", (string)ui.messages[0]);
			ArrayList results = (ArrayList)ui.Get("searchResArray");
			Assert.Equal("0000", ((SearchResult)Assert.Single(results)).pattern);
			Assert.Equal(Color.Green.ToArgb(), pixel(ui, 0).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), pixel(ui, 4).ToArgb());
			Color fore = ((RichTextBox)ui.Get("richTextBox1")).ForeColor;
			Assert.Equal(fore.ToArgb(), textColor(ui, 3 + 4).ToArgb());

			((MenuItem)ui.Get("mnuEditClear")).PerformClick();
			Assert.Empty(results);
			Assert.Equal(Color.White.ToArgb(), pixel(ui, 0).ToArgb());
			Assert.Equal(fore.ToArgb(), textColor(ui, 3).ToArgb());
		}
	}

	[Fact]
	public void FindMarksATextHitThatBeginsInsideAFailedPartialMatch()
	{
		// 0xA5 is 10100101. The try at bit 1 matches "010" and then fails, and the hit at bit 4
		// starts inside that failed try. Bit 4 is at text index 7.
		using (Ui ui = new Ui(Ui.TempFile(0xA5)))
		{
			ui.Answer("OK", "txtPattern", "0101", "btnColor", Color.Red, "chkShowNbOccurences", false);
			ui.Call("mnuEditSearch_Click");
			Assert.Equal(Color.Red.ToArgb(), textColor(ui, 3 + 4).ToArgb());
		}
	}

	[Fact]
	public void FindHexSearchesTheDigitsBits()
	{
		// "A5G" is rejected. Lowercase "a5" is accepted and searched as 10100101, which is found
		// at bits 8 and 24.
		using (Ui ui = new Ui(Ui.TempFile(0x12, 0xA5, 0x00, 0xA5)))
		{
			ui.messages.Clear();
			ui.Answer("OK", "txtPattern", "A5G");
			ui.Answer("OK", "txtPattern", "a5");
			ui.Call("mnuEditFindHex_Click");
			Assert.Equal(new object[] { "Enter a pattern of hex digits (0-9, A-F)", "2 occurrences found" }, ui.messages.ToArray());
			SearchResult res = (SearchResult)((ArrayList)ui.Get("searchResArray"))[0];
			Assert.Equal("10100101", res.pattern);
			Assert.Equal(new int[] { 8, 24 }, res.positions);
		}
	}

	[Fact]
	public void StopEndsARunningSearch()
	{
		using (Ui ui = new Ui(Ui.TempFile(new byte[4000])))
		{
			// A Forms Timer ticks on the UI thread, so it can press Stop while the search is
			// running, as soon as tbStop is enabled. The data is 32,000 zero bits, so the search
			// for "1" never records a hit.
			Timer stop = new Timer();
			stop.Interval = 100;
			stop.Tick += new EventHandler(delegate (object sender, EventArgs e)
			{
				if (((ToolBarButton)ui.Get("tbStop")).Enabled)
					((MenuItem)ui.Get("mnuFileStop")).PerformClick();
			});
			stop.Start();
			ui.Answer("OK", "txtPattern", "1");
			ui.Call("mnuEditSearch_Click");
			stop.Stop();
			Assert.Equal("Search aborted", ((StatusBarPanel)ui.Get("sbStatus")).Text);
			Assert.Empty((ArrayList)ui.Get("searchResArray"));
		}
	}

	[Fact]
	public void BitPatternsAreAddedRemovedAndCounted()
	{
		using (Ui ui = new Ui())
		{
			ui.Call("mnuEditSearchBP_Click");
			Assert.Equal("No file loaded", ui.messages[ui.messages.Count - 1]);
		}

		using (Ui ui = new Ui(Ui.TempFile(0x0F, 0xF0)))
		{
			ui.messages.Clear();
			ui.Call("mnuEditSearchBP_Click");
			Assert.Equal("No bit patterns to search for", ui.messages[0]);

			ui.messages.Clear();
			// The entry with an empty name is rejected. Removing index 2 drops "gone", so two
			// patterns are left.
			ui.Answer("Add", "txtName", "", "txtPattern", "1111");
			ui.Answer("Add", "txtName", "ones", "txtPattern", "1111");
			ui.Answer("Add", "txtName", "none", "txtPattern", "0110");
			ui.Answer("Add", "txtName", "gone", "txtPattern", "01");
			ui.Answer("Remove", "lstPatterns", 2);
			ui.Answer("Close");
			ui.Call("mnuEditBitpatterns_Click");
			Assert.Equal(new object[] { "Enter a name and a bit pattern of 0s and 1s" }, ui.messages.ToArray());
			Assert.Equal(2, ((ArrayList)ui.Get("patternArrayList")).Count);

			ui.Call("mnuEditSearchBP_Click");
			// The report lists only patterns that were found. "ones" hits at bits 4 and 8; "none"
			// (0110) is not found and is left out.
			Assert.Equal("The following bit patterns were found\n(with number of occurrences in brackets):\n\nones [2]\n", ui.messages[1]);

			// The search dialog can take its pattern from the saved list: index 0 is "ones".
			ui.Answer("OK", "lstPatterns", 0);
			ui.Call("mnuEditSearch_Click");
			Assert.Equal("2 occurrences found", ui.messages[2]);
		}
	}
}
