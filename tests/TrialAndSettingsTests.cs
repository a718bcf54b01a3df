/*
 * Checks the trial start and settings persistence. Trial starts run with a chosen registry value
 * and put back the previous value afterwards. Settings are changed through the preference, pattern
 * and transform dialogs, written when the form closes, and read back by a second start.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using WinBit;
using Xunit;

public class TrialAndSettingsTests
{
	/// <summary>
	/// Runs a start with the trial's registry value set to value (null: no key, a first start),
	/// then puts back the value that was there before, so that no test grants time.
	/// </summary>
	private static Ui startWithTrialValue(string value, out string written)
	{
		// Keeps the existing value so it can be put back afterwards.
		RegistryKey k = Registry.ClassesRoot.OpenSubKey(".jswb12");
		string before = (k == null) ? null : (string)k.GetValue("EditFlags");
		if (k != null)
			k.Close();
		// Passing false means no exception is thrown when the key is already missing.
		Registry.ClassesRoot.DeleteSubKeyTree(".jswb12", false);
		if (value != null)
			Registry.ClassesRoot.CreateSubKey(".jswb12").SetValue("EditFlags", value);

		try
		{
			Ui ui = new Ui();
			// Reads what the start wrote before the finally block puts back the old value.
			written = (string)Registry.ClassesRoot.OpenSubKey(".jswb12").GetValue("EditFlags");
			return ui;
		}
		finally
		{
			if (before != null)
				Registry.ClassesRoot.CreateSubKey(".jswb12").SetValue("EditFlags", before);
			else
				Registry.ClassesRoot.DeleteSubKeyTree(".jswb12", false);
		}
	}

	[Fact]
	public void FirstStartWritesTheExpiryAndSays14Days()
	{
		string written;
		using (Ui ui = startWithTrialValue(null, out written))
		{
			Assert.Equal("This demo version will expire in\n14 days", ui.messages[0]);
			// The value holds DateTime ticks set 14 days from the start. The five-minute window
			// allows for the time the test takes.
			Assert.InRange(new DateTime(long.Parse(written)), DateTime.Now.AddDays(14).AddMinutes(-5), DateTime.Now.AddDays(14));
			Assert.True(ui.form.Visible);
		}
	}

	[Fact]
	public void ExpiredTrialSaysSoAndExits()
	{
		string written;
		// An expiry one day in the past makes the start report that the trial has expired and hide
		// the form.
		using (Ui ui = startWithTrialValue(DateTime.Now.AddDays(-1).Ticks.ToString(), out written))
		{
			Assert.StartsWith("This demo version has expired", (string)ui.messages[0]);
			Assert.False(ui.form.Visible);
		}
		// Removes the settings file this start may have written.
		File.Delete(Ui.Settings);
	}

	[Fact]
	public void SettingsPersistAcrossStarts()
	{
		// Starting without a settings file shows the defaults.
		File.Delete(Ui.Settings);
		string file = Ui.TempFile(0x01);
		using (Ui ui = new Ui())
		{
			Assert.Equal(Color.Black, ui.Get("colOne"));
			Assert.Equal(Color.White, ui.Get("colZero"));
			Assert.Empty((ArrayList)ui.Get("patternArrayList"));
			Assert.Equal("<empty>", ((MenuItem)ui.Get("mnuFileRecent")).MenuItems[0].Text);

			ui.Answer("Open", "ComboBox:1", file);
			ui.Call("mnuFileOpen_Click");
			// A single reply sets every preference field in the dialog at once.
			ui.Answer("OK", "txt0", "o", "txt1", "i", "btnBack", Color.Navy, "btnFore", Color.Yellow, "numPixelSize", 3,
				"btnColOne", Color.Red, "btnColZero", Color.Blue, "chkText", false, "chkHex", false, "chkShowAscii", false,
				"rbAdrByteHex", true, "chkReverseRemainder", true, "btnHexText", Color.Lime, "btnHexBack", Color.Maroon);
			ui.Call("mnuEditPrefs_Click");
			ui.Answer("Add", "txtName", "sync", "txtPattern", "0110");
			ui.Answer("Close");
			ui.Call("mnuEditBitpatterns_Click");
			ui.Answer("OK", "numBits", 5);
			ui.Call("mnuTransformRx_Click");
			((NumericUpDown)ui.Get("numBitsPerRow")).Value = 16;
			((RichTextBox)ui.Get("richTextBox1")).Font = new Font("DejaVu Sans Mono", 11);
			((TabControl)ui.Get("tabControl1")).SelectedIndex = 2;
			ui.form.Size = new Size(640, 480);
			// Closing stores the settings, and the next Ui reads them back.
			ui.form.Close();
		}

		using (Ui ui = new Ui())
		{
			Assert.Equal("o", ui.Get("str0"));
			Assert.Equal("i", ui.Get("str1"));
			RichTextBox text = (RichTextBox)ui.Get("richTextBox1");
			Assert.Equal(Color.Navy.ToArgb(), text.BackColor.ToArgb());
			Assert.Equal(Color.Yellow.ToArgb(), text.ForeColor.ToArgb());
			Assert.Equal(11, text.Font.Size);
			Assert.Equal(Color.Lime.ToArgb(), ((RichTextBox)ui.Get("richTextBox2")).ForeColor.ToArgb());
			Assert.Equal(Color.Maroon.ToArgb(), ((RichTextBox)ui.Get("richTextBox2")).BackColor.ToArgb());
			Assert.Equal(3, ui.Get("pixelSize"));
			Assert.Equal(Color.Red.ToArgb(), ((Color)ui.Get("colOne")).ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), ((Color)ui.Get("colZero")).ToArgb());
			// Choosing rbAdrByteHex turns the other two address modes off.
			Assert.Equal(new object[] { false, true, false, false, true, false, false, true, 5 },
				new object[] { ui.Get("textModeEnabled"), ui.Get("graphicModeEnabled"), ui.Get("hexModeEnabled"), ui.Get("showAscii"),
				ui.Get("adrByteHex"), ui.Get("adrByteDec"), ui.Get("adrBit"), ui.Get("reverseRemainder"), ui.Get("rxval") });
			Assert.Equal(16, ((NumericUpDown)ui.Get("numBitsPerRow")).Value);
			// Tab index 2 is the hex view.
			Assert.Equal("Hex mode", ((TabControl)ui.Get("tabControl1")).SelectedTab.Text);
			Assert.Equal(new Size(640, 480), ui.form.Size);
			BitPattern bp = (BitPattern)((ArrayList)ui.Get("patternArrayList"))[0];
			Assert.Equal("sync 0110", bp.name + " " + bp.pattern);
			// The recent list stores the full path but shows only the file name.
			Assert.Equal(new FileInfo(file).FullName, ((ArrayList)ui.Get("recent"))[0]);
			Assert.Equal(Path.GetFileName(file), ((MenuItem)ui.Get("mnuFileRecent")).MenuItems[0].Text);
		}
		File.Delete(Ui.Settings);
	}
}
