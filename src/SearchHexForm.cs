using System;
using System.Windows.Forms;

namespace WinBit
{
	/// <summary>
	/// Find as SearchForm, with the pattern typed as hex digits. pattern holds their bits, four
	/// a digit, most significant first, as Form1 shows bits: "A5" gives "10100101".
	/// </summary>
	public class SearchHexForm : SearchForm
	{
		public SearchHexForm(bool textModeEnabled) : base(textModeEnabled, null)
		{
			this.lblPattern.Text = "Hex pattern:";
			this.lblSaved.Visible = false;
			this.lstPatterns.Visible = false;
			this.Text = "Find HEX";
		}

		protected override bool readPattern()
		{
			string hex = txtPattern.Text;
			string bits = "";
			for (int i=0;i<hex.Length;i++)
			{
				int digit = Uri.IsHexDigit(hex[i]) ? Uri.FromHex(hex[i]) : -1;
				if (digit < 0)
				{
					bits = "";
					break;
				}

				bits += Convert.ToString(digit, 2).PadLeft(4, '0');
			}

			if (bits.Length == 0)
			{
				MessageBox.Show(this, "Enter a pattern of hex digits (0-9, A-F)", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			pattern = bits;
			return true;
		}
	}
}
