/*
 * Edits the view and transform settings in one dialog. The constructor puts each passed value into
 * its control. Colors live in the BackColor of small buttons, which a shared click handler changes
 * through one color dialog. Only btnOK_Click copies the controls back into the public fields and
 * closes with OK. After Cancel those fields keep their defaults, so the caller should read them
 * only on OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinBit
{
	/// <summary>
	/// The preferences of the text, graphic and hex views and of the transforms. On OK the
	/// public fields hold the user's choices.
	/// </summary>
	public class PrefsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grpText;
		private System.Windows.Forms.Label lbl0;
		private System.Windows.Forms.TextBox txt0;
		private System.Windows.Forms.Label lbl1;
		private System.Windows.Forms.TextBox txt1;
		private System.Windows.Forms.Label lblBack;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Label lblFore;
		private System.Windows.Forms.Button btnFore;
		private System.Windows.Forms.CheckBox chkText;
		private System.Windows.Forms.GroupBox grpGraphic;
		private System.Windows.Forms.Label lblPixelSize;
		private System.Windows.Forms.NumericUpDown numPixelSize;
		private System.Windows.Forms.Label lblColOne;
		private System.Windows.Forms.Button btnColOne;
		private System.Windows.Forms.Label lblColZero;
		private System.Windows.Forms.Button btnColZero;
		private System.Windows.Forms.CheckBox chkGraphic;
		private System.Windows.Forms.GroupBox grpHex;
		private System.Windows.Forms.Label lblHexText;
		private System.Windows.Forms.Button btnHexText;
		private System.Windows.Forms.Label lblHexBack;
		private System.Windows.Forms.Button btnHexBack;
		private System.Windows.Forms.CheckBox chkHex;
		private System.Windows.Forms.CheckBox chkShowAscii;
		private System.Windows.Forms.RadioButton rbAdrBit;
		private System.Windows.Forms.RadioButton rbAdrByteDec;
		private System.Windows.Forms.RadioButton rbAdrByteHex;
		private System.Windows.Forms.GroupBox grpTransform;
		private System.Windows.Forms.CheckBox chkReverseRemainder;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ColorDialog colorDialog1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// After OK, str0 and str1 each hold exactly one character, pixelSize is at least 1, and
		/// exactly one of adrBit, adrByteDec and adrByteHex is true.
		/// </summary>
		public string str0;
		public string str1;
		public Color back;
		public Color fore;
		public int pixelSize;
		public Color colOne;
		public Color colZero;
		public bool reverseRemainder;
		public bool textModeEnabled;
		public bool graphicModeEnabled;
		public bool hexModeEnabled;
		public Color hexText;
		public Color hexBack;
		public bool adrBit;
		public bool adrByteDec;
		public bool adrByteHex;
		public bool showAscii;

		public PrefsForm(string str0, string str1, Color back, Color fore, int pixelSize, Color colOne, Color colZero, bool reverseRemainder,
			bool textModeEnabled, bool graphicModeEnabled, bool hexModeEnabled, Color hexText, Color hexBack,
			bool adrBit, bool adrByteDec, bool adrByteHex, bool showAscii)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			txt0.Text = str0;
			txt1.Text = str1;
			btnBack.BackColor = back;
			btnFore.BackColor = fore;
			chkText.Checked = textModeEnabled;
			// The control's Minimum is 1, and NumericUpDown throws when Value is set below it, so
			// a stored size of 0 or less shows as 1.
			numPixelSize.Value = Math.Max(pixelSize, 1);
			btnColOne.BackColor = colOne;
			btnColZero.BackColor = colZero;
			chkGraphic.Checked = graphicModeEnabled;
			btnHexText.BackColor = hexText;
			btnHexBack.BackColor = hexBack;
			chkHex.Checked = hexModeEnabled;
			chkShowAscii.Checked = showAscii;
			// Picks exactly one address mode: decimal wins when both byte flags are set, hex comes
			// next, and bit index is the fallback. For example, all three false gives bit index,
			// and decimal and hex both true gives decimal.
			rbAdrByteDec.Checked = adrByteDec;
			rbAdrByteHex.Checked = adrByteHex && !adrByteDec;
			rbAdrBit.Checked = !rbAdrByteDec.Checked && !rbAdrByteHex.Checked;
			chkReverseRemainder.Checked = reverseRemainder;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpText = new System.Windows.Forms.GroupBox();
			this.lbl0 = new System.Windows.Forms.Label();
			this.txt0 = new System.Windows.Forms.TextBox();
			this.lbl1 = new System.Windows.Forms.Label();
			this.txt1 = new System.Windows.Forms.TextBox();
			this.lblBack = new System.Windows.Forms.Label();
			this.btnBack = new System.Windows.Forms.Button();
			this.lblFore = new System.Windows.Forms.Label();
			this.btnFore = new System.Windows.Forms.Button();
			this.chkText = new System.Windows.Forms.CheckBox();
			this.grpGraphic = new System.Windows.Forms.GroupBox();
			this.lblPixelSize = new System.Windows.Forms.Label();
			this.numPixelSize = new System.Windows.Forms.NumericUpDown();
			this.lblColOne = new System.Windows.Forms.Label();
			this.btnColOne = new System.Windows.Forms.Button();
			this.lblColZero = new System.Windows.Forms.Label();
			this.btnColZero = new System.Windows.Forms.Button();
			this.chkGraphic = new System.Windows.Forms.CheckBox();
			this.grpHex = new System.Windows.Forms.GroupBox();
			this.lblHexText = new System.Windows.Forms.Label();
			this.btnHexText = new System.Windows.Forms.Button();
			this.lblHexBack = new System.Windows.Forms.Label();
			this.btnHexBack = new System.Windows.Forms.Button();
			this.chkHex = new System.Windows.Forms.CheckBox();
			this.chkShowAscii = new System.Windows.Forms.CheckBox();
			this.rbAdrBit = new System.Windows.Forms.RadioButton();
			this.rbAdrByteDec = new System.Windows.Forms.RadioButton();
			this.rbAdrByteHex = new System.Windows.Forms.RadioButton();
			this.grpTransform = new System.Windows.Forms.GroupBox();
			this.chkReverseRemainder = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			((System.ComponentModel.ISupportInitialize)(this.numPixelSize)).BeginInit();
			this.grpText.SuspendLayout();
			this.grpGraphic.SuspendLayout();
			this.grpHex.SuspendLayout();
			this.grpTransform.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpText
			// 
			this.grpText.Controls.AddRange(new System.Windows.Forms.Control[] {
							this.lbl0,
							this.txt0,
							this.lbl1,
							this.txt1,
							this.lblBack,
							this.btnBack,
							this.lblFore,
							this.btnFore,
							this.chkText});
			this.grpText.Location = new System.Drawing.Point(8, 8);
			this.grpText.Name = "grpText";
			this.grpText.Size = new System.Drawing.Size(264, 100);
			this.grpText.TabIndex = 0;
			this.grpText.Text = "Text view";
			// 
			// lbl0
			// 
			this.lbl0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbl0.Location = new System.Drawing.Point(8, 20);
			this.lbl0.Name = "lbl0";
			this.lbl0.Size = new System.Drawing.Size(96, 20);
			this.lbl0.TabIndex = 0;
			this.lbl0.Text = "Character for 0:";
			// 
			// txt0
			// 
			this.txt0.MaxLength = 1;
			this.txt0.Location = new System.Drawing.Point(104, 20);
			this.txt0.Name = "txt0";
			this.txt0.Size = new System.Drawing.Size(24, 20);
			this.txt0.TabIndex = 1;
			this.txt0.Text = "";
			// 
			// lbl1
			// 
			this.lbl1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbl1.Location = new System.Drawing.Point(136, 20);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(96, 20);
			this.lbl1.TabIndex = 2;
			this.lbl1.Text = "Character for 1:";
			// 
			// txt1
			// 
			this.txt1.MaxLength = 1;
			this.txt1.Location = new System.Drawing.Point(232, 20);
			this.txt1.Name = "txt1";
			this.txt1.Size = new System.Drawing.Size(24, 20);
			this.txt1.TabIndex = 3;
			this.txt1.Text = "";
			// 
			// lblBack
			// 
			this.lblBack.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblBack.Location = new System.Drawing.Point(8, 46);
			this.lblBack.Name = "lblBack";
			this.lblBack.Size = new System.Drawing.Size(96, 20);
			this.lblBack.TabIndex = 4;
			this.lblBack.Text = "Back color:";
			// 
			// btnBack
			// 
			this.btnBack.Location = new System.Drawing.Point(104, 46);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(24, 20);
			this.btnBack.TabIndex = 5;
			this.btnBack.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// lblFore
			// 
			this.lblFore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblFore.Location = new System.Drawing.Point(136, 46);
			this.lblFore.Name = "lblFore";
			this.lblFore.Size = new System.Drawing.Size(96, 20);
			this.lblFore.TabIndex = 6;
			this.lblFore.Text = "Fore color:";
			// 
			// btnFore
			// 
			this.btnFore.Location = new System.Drawing.Point(232, 46);
			this.btnFore.Name = "btnFore";
			this.btnFore.Size = new System.Drawing.Size(24, 20);
			this.btnFore.TabIndex = 7;
			this.btnFore.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// chkText
			// 
			this.chkText.Location = new System.Drawing.Point(8, 72);
			this.chkText.Name = "chkText";
			this.chkText.Size = new System.Drawing.Size(240, 20);
			this.chkText.TabIndex = 8;
			this.chkText.Text = "Enabled";
			// 
			// grpGraphic
			// 
			this.grpGraphic.Controls.AddRange(new System.Windows.Forms.Control[] {
							this.lblPixelSize,
							this.numPixelSize,
							this.lblColOne,
							this.btnColOne,
							this.lblColZero,
							this.btnColZero,
							this.chkGraphic});
			this.grpGraphic.Location = new System.Drawing.Point(280, 8);
			this.grpGraphic.Name = "grpGraphic";
			this.grpGraphic.Size = new System.Drawing.Size(264, 100);
			this.grpGraphic.TabIndex = 1;
			this.grpGraphic.Text = "Graphic view";
			// 
			// lblPixelSize
			// 
			this.lblPixelSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPixelSize.Location = new System.Drawing.Point(8, 20);
			this.lblPixelSize.Name = "lblPixelSize";
			this.lblPixelSize.Size = new System.Drawing.Size(96, 20);
			this.lblPixelSize.TabIndex = 0;
			this.lblPixelSize.Text = "Pixel size:";
			// 
			// numPixelSize
			// 
			this.numPixelSize.Minimum = new System.Decimal(new int[] {
							1,
							0,
							0,
							0});
			this.numPixelSize.Location = new System.Drawing.Point(104, 20);
			this.numPixelSize.Name = "numPixelSize";
			this.numPixelSize.Size = new System.Drawing.Size(48, 20);
			this.numPixelSize.TabIndex = 1;
			// 
			// lblColOne
			// 
			this.lblColOne.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblColOne.Location = new System.Drawing.Point(8, 46);
			this.lblColOne.Name = "lblColOne";
			this.lblColOne.Size = new System.Drawing.Size(96, 20);
			this.lblColOne.TabIndex = 2;
			this.lblColOne.Text = "Color for 1:";
			// 
			// btnColOne
			// 
			this.btnColOne.Location = new System.Drawing.Point(104, 46);
			this.btnColOne.Name = "btnColOne";
			this.btnColOne.Size = new System.Drawing.Size(24, 20);
			this.btnColOne.TabIndex = 3;
			this.btnColOne.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// lblColZero
			// 
			this.lblColZero.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblColZero.Location = new System.Drawing.Point(136, 46);
			this.lblColZero.Name = "lblColZero";
			this.lblColZero.Size = new System.Drawing.Size(96, 20);
			this.lblColZero.TabIndex = 4;
			this.lblColZero.Text = "Color for 0:";
			// 
			// btnColZero
			// 
			this.btnColZero.Location = new System.Drawing.Point(232, 46);
			this.btnColZero.Name = "btnColZero";
			this.btnColZero.Size = new System.Drawing.Size(24, 20);
			this.btnColZero.TabIndex = 5;
			this.btnColZero.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// chkGraphic
			// 
			this.chkGraphic.Location = new System.Drawing.Point(8, 72);
			this.chkGraphic.Name = "chkGraphic";
			this.chkGraphic.Size = new System.Drawing.Size(240, 20);
			this.chkGraphic.TabIndex = 6;
			this.chkGraphic.Text = "Enabled";
			// 
			// grpHex
			// 
			this.grpHex.Controls.AddRange(new System.Windows.Forms.Control[] {
							this.lblHexText,
							this.btnHexText,
							this.lblHexBack,
							this.btnHexBack,
							this.chkHex,
							this.chkShowAscii,
							this.rbAdrBit,
							this.rbAdrByteDec,
							this.rbAdrByteHex});
			this.grpHex.Location = new System.Drawing.Point(8, 116);
			this.grpHex.Name = "grpHex";
			this.grpHex.Size = new System.Drawing.Size(264, 148);
			this.grpHex.TabIndex = 2;
			this.grpHex.Text = "Hex view";
			// 
			// lblHexText
			// 
			this.lblHexText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHexText.Location = new System.Drawing.Point(8, 20);
			this.lblHexText.Name = "lblHexText";
			this.lblHexText.Size = new System.Drawing.Size(96, 20);
			this.lblHexText.TabIndex = 0;
			this.lblHexText.Text = "Text color:";
			// 
			// btnHexText
			// 
			this.btnHexText.Location = new System.Drawing.Point(104, 20);
			this.btnHexText.Name = "btnHexText";
			this.btnHexText.Size = new System.Drawing.Size(24, 20);
			this.btnHexText.TabIndex = 1;
			this.btnHexText.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// lblHexBack
			// 
			this.lblHexBack.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHexBack.Location = new System.Drawing.Point(136, 20);
			this.lblHexBack.Name = "lblHexBack";
			this.lblHexBack.Size = new System.Drawing.Size(96, 20);
			this.lblHexBack.TabIndex = 2;
			this.lblHexBack.Text = "Back color:";
			// 
			// btnHexBack
			// 
			this.btnHexBack.Location = new System.Drawing.Point(232, 20);
			this.btnHexBack.Name = "btnHexBack";
			this.btnHexBack.Size = new System.Drawing.Size(24, 20);
			this.btnHexBack.TabIndex = 3;
			this.btnHexBack.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// chkHex
			// 
			this.chkHex.Location = new System.Drawing.Point(8, 46);
			this.chkHex.Name = "chkHex";
			this.chkHex.Size = new System.Drawing.Size(120, 20);
			this.chkHex.TabIndex = 4;
			this.chkHex.Text = "Enabled";
			// 
			// chkShowAscii
			// 
			this.chkShowAscii.Location = new System.Drawing.Point(136, 46);
			this.chkShowAscii.Name = "chkShowAscii";
			this.chkShowAscii.Size = new System.Drawing.Size(120, 20);
			this.chkShowAscii.TabIndex = 5;
			this.chkShowAscii.Text = "Show ASCII";
			// 
			// rbAdrBit
			// 
			this.rbAdrBit.Location = new System.Drawing.Point(8, 72);
			this.rbAdrBit.Name = "rbAdrBit";
			this.rbAdrBit.Size = new System.Drawing.Size(240, 20);
			this.rbAdrBit.TabIndex = 6;
			this.rbAdrBit.Text = "Address as bit index";
			// 
			// rbAdrByteDec
			// 
			this.rbAdrByteDec.Location = new System.Drawing.Point(8, 96);
			this.rbAdrByteDec.Name = "rbAdrByteDec";
			this.rbAdrByteDec.Size = new System.Drawing.Size(240, 20);
			this.rbAdrByteDec.TabIndex = 7;
			this.rbAdrByteDec.Text = "Address as byte index, decimal";
			// 
			// rbAdrByteHex
			// 
			this.rbAdrByteHex.Location = new System.Drawing.Point(8, 120);
			this.rbAdrByteHex.Name = "rbAdrByteHex";
			this.rbAdrByteHex.Size = new System.Drawing.Size(240, 20);
			this.rbAdrByteHex.TabIndex = 8;
			this.rbAdrByteHex.Text = "Address as byte index, hex";
			// 
			// grpTransform
			// 
			this.grpTransform.Controls.AddRange(new System.Windows.Forms.Control[] {
							this.chkReverseRemainder});
			this.grpTransform.Location = new System.Drawing.Point(280, 116);
			this.grpTransform.Name = "grpTransform";
			this.grpTransform.Size = new System.Drawing.Size(264, 52);
			this.grpTransform.TabIndex = 3;
			this.grpTransform.Text = "Transforms";
			// 
			// chkReverseRemainder
			// 
			this.chkReverseRemainder.Location = new System.Drawing.Point(8, 20);
			this.chkReverseRemainder.Name = "chkReverseRemainder";
			this.chkReverseRemainder.Size = new System.Drawing.Size(248, 20);
			this.chkReverseRemainder.TabIndex = 0;
			this.chkReverseRemainder.Text = "Reverse remainder";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(388, 240);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(468, 240);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// PrefsForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(552, 272);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
							this.grpText,
							this.grpGraphic,
							this.grpHex,
							this.grpTransform,
							this.btnOK,
							this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrefsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Preferences";
			((System.ComponentModel.ISupportInitialize)(this.numPixelSize)).EndInit();
			this.grpText.ResumeLayout(false);
			this.grpGraphic.ResumeLayout(false);
			this.grpHex.ResumeLayout(false);
			this.grpTransform.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnColor_Click(object sender, System.EventArgs e)
		{
			// One handler serves all five color buttons. The dialog opens on the button's current
			// color, and Cancel leaves that color unchanged.
			Button b = (Button)sender;
			colorDialog1.Color = b.BackColor;
			if (colorDialog1.ShowDialog(this) == DialogResult.OK)
				b.BackColor = colorDialog1.Color;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// drawText writes one character a bit.
			if ((txt0.Text.Length != 1) || (txt1.Text.Length != 1))
			{
				// MaxLength 1 stops longer text but not an empty box, which is what this check
				// catches.
				MessageBox.Show(this, "Enter one character for 0 and one for 1", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			str0 = txt0.Text;
			str1 = txt1.Text;
			back = btnBack.BackColor;
			fore = btnFore.BackColor;
			textModeEnabled = chkText.Checked;
			// Value is a decimal; the cast is exact because the control shows no decimal places.
			pixelSize = (int)numPixelSize.Value;
			colOne = btnColOne.BackColor;
			colZero = btnColZero.BackColor;
			graphicModeEnabled = chkGraphic.Checked;
			hexText = btnHexText.BackColor;
			hexBack = btnHexBack.BackColor;
			hexModeEnabled = chkHex.Checked;
			showAscii = chkShowAscii.Checked;
			adrBit = rbAdrBit.Checked;
			adrByteDec = rbAdrByteDec.Checked;
			adrByteHex = rbAdrByteHex.Checked;
			reverseRemainder = chkReverseRemainder.Checked;
			// Setting DialogResult closes the modal dialog. btnOK has no DialogResult of its own,
			// so a failed check above keeps the dialog open.
			this.DialogResult = DialogResult.OK;
		}
	}
}
