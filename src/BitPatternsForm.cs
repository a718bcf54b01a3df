/*
 * Edits the list of saved bit patterns through a list box that mirrors the given ArrayList item
 * for item. The constructor copies the list into the box in the same order. Add appends a new
 * pattern to both, and Remove deletes the same index from both, so the two must never get out of
 * step. Close returns OK with whatever the list then holds.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinBit
{
	/// <summary>
	/// Lists the saved bit patterns, adds and removes them. The list it is given is changed in
	/// place: it is the result.
	/// </summary>
	public class BitPatternsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstPatterns;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblPattern;
		private System.Windows.Forms.TextBox txtPattern;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private ArrayList patternArrayList;

		public BitPatternsForm(ArrayList patternArrayList)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.patternArrayList = patternArrayList;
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
			this.lstPatterns = new System.Windows.Forms.ListBox();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblPattern = new System.Windows.Forms.Label();
			this.txtPattern = new System.Windows.Forms.TextBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstPatterns
			// 
			this.lstPatterns.Location = new System.Drawing.Point(8, 8);
			this.lstPatterns.Name = "lstPatterns";
			this.lstPatterns.Size = new System.Drawing.Size(336, 121);
			this.lstPatterns.TabIndex = 0;
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 140);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(56, 20);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "Name:";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(64, 140);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(196, 20);
			this.txtName.TabIndex = 2;
			this.txtName.Text = "";
			// 
			// lblPattern
			// 
			this.lblPattern.Location = new System.Drawing.Point(8, 168);
			this.lblPattern.Name = "lblPattern";
			this.lblPattern.Size = new System.Drawing.Size(56, 20);
			this.lblPattern.TabIndex = 3;
			this.lblPattern.Text = "Pattern:";
			this.lblPattern.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtPattern
			// 
			this.txtPattern.Location = new System.Drawing.Point(64, 168);
			this.txtPattern.Name = "txtPattern";
			this.txtPattern.Size = new System.Drawing.Size(196, 20);
			this.txtPattern.TabIndex = 4;
			this.txtPattern.Text = "";
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(268, 166);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 23);
			this.btnAdd.TabIndex = 5;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(8, 200);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(75, 23);
			this.btnRemove.TabIndex = 6;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(268, 200);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 7;
			this.btnClose.Text = "Close";
			// 
			// BitPatternsForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(352, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lstPatterns,
																		  this.lblName,
																		  this.txtName,
																		  this.lblPattern,
																		  this.txtPattern,
																		  this.btnAdd,
																		  this.btnRemove,
																		  this.btnClose});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BitPatternsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Bit patterns";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// The name must have some non-blank text, and the pattern must be non-empty 0/1 text.
			// Only the name is trimmed, so a pattern with a trailing space is refused.
			if ((txtName.Text.Trim().Length == 0) || !BitPattern.isPattern(txtPattern.Text))
			{
				MessageBox.Show(this, "Enter a name and a bit pattern of 0s and 1s", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			BitPattern bp = new BitPattern(txtName.Text.Trim(), txtPattern.Text);
			patternArrayList.Add(bp);
			lstPatterns.Items.Add(bp);
			txtName.Text = "";
			txtPattern.Text = "";
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, and then the click does nothing.
			int idx = lstPatterns.SelectedIndex;
			if (idx < 0)
				return;

			patternArrayList.RemoveAt(idx);
			lstPatterns.Items.RemoveAt(idx);
		}
	}
}
