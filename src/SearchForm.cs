/*
 * Modal find dialog in which the user types a 0/1 pattern or picks a saved one, and chooses a mark
 * color and two display options. On OK, readPattern checks and stores the pattern, then the color
 * and check boxes are copied into the public fields the caller reads after ShowDialog returns OK.
 * The pattern controls are protected and readPattern is virtual, so a subclass can relabel the
 * form and parse the text its own way.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinBit
{
	/// <summary>
	/// Asks for a bit pattern to find, typed or picked from the saved bit patterns, and how to
	/// show the hits.
	/// </summary>
	public class SearchForm : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Label lblPattern;
		protected System.Windows.Forms.TextBox txtPattern;
		protected System.Windows.Forms.Label lblSaved;
		protected System.Windows.Forms.ListBox lstPatterns;
		private System.Windows.Forms.Label lblColor;
		private System.Windows.Forms.Button btnColor;
		private System.Windows.Forms.CheckBox chkShowPositions;
		private System.Windows.Forms.CheckBox chkShowNbOccurences;
		private System.Windows.Forms.Label lblTextMode;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ColorDialog colorDialog1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public string pattern = "";
		public Color markColor = Color.Red;
		public bool showPositions = true;
		public bool showNbOccurences = true;

		public SearchForm(bool textModeEnabled, ArrayList patternArrayList)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The notice that marks show only in the graphic view appears only when text mode is
			// off.
			lblTextMode.Visible = !textModeEnabled;
			// Items must be BitPattern objects, since the selection handler casts them; null
			// simply leaves the list empty.
			if (patternArrayList != null)
				lstPatterns.Items.AddRange(patternArrayList.ToArray());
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
			this.lblPattern = new System.Windows.Forms.Label();
			this.txtPattern = new System.Windows.Forms.TextBox();
			this.lblSaved = new System.Windows.Forms.Label();
			this.lstPatterns = new System.Windows.Forms.ListBox();
			this.lblColor = new System.Windows.Forms.Label();
			this.btnColor = new System.Windows.Forms.Button();
			this.chkShowPositions = new System.Windows.Forms.CheckBox();
			this.chkShowNbOccurences = new System.Windows.Forms.CheckBox();
			this.lblTextMode = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.SuspendLayout();
			// 
			// lblPattern
			// 
			this.lblPattern.Location = new System.Drawing.Point(8, 8);
			this.lblPattern.Name = "lblPattern";
			this.lblPattern.Size = new System.Drawing.Size(120, 20);
			this.lblPattern.TabIndex = 0;
			this.lblPattern.Text = "Bit pattern (0 and 1):";
			this.lblPattern.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtPattern
			// 
			this.txtPattern.Location = new System.Drawing.Point(136, 8);
			this.txtPattern.Name = "txtPattern";
			this.txtPattern.Size = new System.Drawing.Size(208, 20);
			this.txtPattern.TabIndex = 1;
			this.txtPattern.Text = "";
			// 
			// lblSaved
			// 
			this.lblSaved.Location = new System.Drawing.Point(8, 36);
			this.lblSaved.Name = "lblSaved";
			this.lblSaved.Size = new System.Drawing.Size(120, 20);
			this.lblSaved.TabIndex = 2;
			this.lblSaved.Text = "Saved bit patterns:";
			// 
			// lstPatterns
			// 
			this.lstPatterns.Location = new System.Drawing.Point(136, 36);
			this.lstPatterns.Name = "lstPatterns";
			this.lstPatterns.Size = new System.Drawing.Size(208, 82);
			this.lstPatterns.TabIndex = 3;
			this.lstPatterns.SelectedIndexChanged += new System.EventHandler(this.lstPatterns_SelectedIndexChanged);
			// 
			// lblColor
			// 
			this.lblColor.Location = new System.Drawing.Point(8, 128);
			this.lblColor.Name = "lblColor";
			this.lblColor.Size = new System.Drawing.Size(120, 20);
			this.lblColor.TabIndex = 4;
			this.lblColor.Text = "Mark color:";
			this.lblColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnColor
			// 
			this.btnColor.BackColor = System.Drawing.Color.Red;
			this.btnColor.Location = new System.Drawing.Point(136, 128);
			this.btnColor.Name = "btnColor";
			this.btnColor.Size = new System.Drawing.Size(48, 20);
			this.btnColor.TabIndex = 5;
			this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// chkShowPositions
			// 
			this.chkShowPositions.Checked = true;
			this.chkShowPositions.Location = new System.Drawing.Point(8, 156);
			this.chkShowPositions.Name = "chkShowPositions";
			this.chkShowPositions.Size = new System.Drawing.Size(336, 20);
			this.chkShowPositions.TabIndex = 6;
			this.chkShowPositions.Text = "Mark occurrences";
			// 
			// chkShowNbOccurences
			// 
			this.chkShowNbOccurences.Checked = true;
			this.chkShowNbOccurences.Location = new System.Drawing.Point(8, 180);
			this.chkShowNbOccurences.Name = "chkShowNbOccurences";
			this.chkShowNbOccurences.Size = new System.Drawing.Size(336, 20);
			this.chkShowNbOccurences.TabIndex = 7;
			this.chkShowNbOccurences.Text = "Show number of occurrences";
			// 
			// lblTextMode
			// 
			this.lblTextMode.Location = new System.Drawing.Point(8, 204);
			this.lblTextMode.Name = "lblTextMode";
			this.lblTextMode.Size = new System.Drawing.Size(336, 20);
			this.lblTextMode.TabIndex = 8;
			this.lblTextMode.Text = "Text mode is disabled: marks show in the graphic view only.";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(184, 232);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 9;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(268, 232);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			// 
			// SearchForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(352, 264);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblPattern,
																		  this.txtPattern,
																		  this.lblSaved,
																		  this.lstPatterns,
																		  this.lblColor,
																		  this.btnColor,
																		  this.chkShowPositions,
																		  this.chkShowNbOccurences,
																		  this.lblTextMode,
																		  this.btnOK,
																		  this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Find";
			this.ResumeLayout(false);

		}
		#endregion

		private void lstPatterns_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lstPatterns.SelectedItem != null)
				txtPattern.Text = ((BitPattern)lstPatterns.SelectedItem).pattern;
		}

		private void btnColor_Click(object sender, System.EventArgs e)
		{
			// The swatch button's BackColor is the only record of the chosen color until OK, so
			// the dialog starts from it and a cancelled pick keeps it.
			colorDialog1.Color = btnColor.BackColor;
			if (colorDialog1.ShowDialog(this) == DialogResult.OK)
				btnColor.BackColor = colorDialog1.Color;
		}

		/// <summary>
		/// Checks the typed pattern and, when it is one, puts its bits in pattern.
		/// </summary>
		protected virtual bool readPattern()
		{
			if (!BitPattern.isPattern(txtPattern.Text))
			{
				MessageBox.Show(this, "Enter a bit pattern of 0s and 1s", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			pattern = txtPattern.Text;
			return true;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Returning without setting DialogResult keeps the dialog open so an invalid pattern
			// can be corrected.
			if (!readPattern())
				return;

			markColor = btnColor.BackColor;
			showPositions = chkShowPositions.Checked;
			showNbOccurences = chkShowNbOccurences.Checked;
			this.DialogResult = DialogResult.OK;
		}
	}
}
