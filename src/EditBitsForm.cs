/*
 * Lets the user choose a span of the data by start index and bit count, and type the 0/1 text that
 * replaces it. Each change of either number reruns showSpan, which refills the text box from the
 * bit array, so typed text is lost when the span changes. OK checks the span and the text and
 * copies them into the public fields. With a null bit array, as DeleteBitsForm passes, the box
 * stays empty and empty text is accepted.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace WinBit
{
	/// <summary>
	/// Chooses a span of bits (a start index and a number of bits), shows its bits as 0/1 text
	/// and gives back the edited text, which may be longer or shorter than the span.
	/// </summary>
	public class EditBitsForm : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Label lblPos;
		private System.Windows.Forms.NumericUpDown numPos;
		private System.Windows.Forms.Label lblCount;
		private System.Windows.Forms.NumericUpDown numCount;
		protected System.Windows.Forms.Label lblBits;
		protected System.Windows.Forms.TextBox txtBits;
		protected System.Windows.Forms.Button btnOK;
		protected System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// These are set only by a successful OK; bits may be shorter than nbBitsRem, longer, or
		/// empty.
		/// </summary>
		public int insertPos = 0;
		public int nbBitsRem = 0;
		public string bits = "";

		private int length;
		private BitArray ba;

		public EditBitsForm(int length, BitArray ba)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.length = length;
			this.ba = ba;
			numPos.Maximum = length;
			numCount.Maximum = length;
			showSpan();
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
			this.lblPos = new System.Windows.Forms.Label();
			this.numPos = new System.Windows.Forms.NumericUpDown();
			this.lblCount = new System.Windows.Forms.Label();
			this.numCount = new System.Windows.Forms.NumericUpDown();
			this.lblBits = new System.Windows.Forms.Label();
			this.txtBits = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numPos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCount)).BeginInit();
			this.SuspendLayout();
			// 
			// lblPos
			// 
			this.lblPos.Location = new System.Drawing.Point(8, 8);
			this.lblPos.Name = "lblPos";
			this.lblPos.Size = new System.Drawing.Size(112, 20);
			this.lblPos.TabIndex = 0;
			this.lblPos.Text = "Edit from bit index:";
			this.lblPos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numPos
			// 
			this.numPos.Location = new System.Drawing.Point(128, 8);
			this.numPos.Name = "numPos";
			this.numPos.Size = new System.Drawing.Size(96, 20);
			this.numPos.TabIndex = 1;
			this.numPos.ValueChanged += new System.EventHandler(this.num_ValueChanged);
			// 
			// lblCount
			// 
			this.lblCount.Location = new System.Drawing.Point(8, 36);
			this.lblCount.Name = "lblCount";
			this.lblCount.Size = new System.Drawing.Size(112, 20);
			this.lblCount.TabIndex = 2;
			this.lblCount.Text = "Number of bits:";
			this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numCount
			// 
			this.numCount.Location = new System.Drawing.Point(128, 36);
			this.numCount.Name = "numCount";
			this.numCount.Size = new System.Drawing.Size(96, 20);
			this.numCount.TabIndex = 3;
			this.numCount.Value = new System.Decimal(new int[] {
																	   8,
																	   0,
																	   0,
																	   0});
			this.numCount.ValueChanged += new System.EventHandler(this.num_ValueChanged);
			// 
			// lblBits
			// 
			this.lblBits.Location = new System.Drawing.Point(8, 64);
			this.lblBits.Name = "lblBits";
			this.lblBits.Size = new System.Drawing.Size(336, 20);
			this.lblBits.TabIndex = 4;
			this.lblBits.Text = "Replace these bits with (0 and 1):";
			this.lblBits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtBits
			// 
			this.txtBits.Location = new System.Drawing.Point(8, 88);
			this.txtBits.Multiline = true;
			this.txtBits.Name = "txtBits";
			this.txtBits.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtBits.Size = new System.Drawing.Size(336, 72);
			this.txtBits.TabIndex = 5;
			this.txtBits.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(184, 168);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(268, 168);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			// 
			// EditBitsForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(352, 200);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblPos,
																		  this.numPos,
																		  this.lblCount,
																		  this.numCount,
																		  this.lblBits,
																		  this.txtBits,
																		  this.btnOK,
																		  this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditBitsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit bits";
			((System.ComponentModel.ISupportInitialize)(this.numPos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numCount)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shows the chosen span's current bits, as far as they lie within the data.
		/// </summary>
		private void showSpan()
		{
			if (ba == null)
				return;

			StringBuilder sb = new StringBuilder();
			// Clamps the end to the data, so a span reaching past it shows only the bits that
			// exist: for length 10, start 6 and count 8, end is 10 and four bits show.
			int end = Math.Min((int)(numPos.Value + numCount.Value), length);
			for (int i=(int)numPos.Value;i<end;i++)
			{
				sb.Append(ba[i] ? '1' : '0');
			}

			txtBits.Text = sb.ToString();
		}

		private void num_ValueChanged(object sender, System.EventArgs e)
		{
			showSpan();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			int pos = (int)numPos.Value;
			int count = (int)numCount.Value;
			// The span must lie wholly inside the data and hold at least one bit: with length 10,
			// start 6 and count 8 give 14 > 10, which is refused.
			if ((count < 1) || (pos + count > length))
			{
				MessageBox.Show(this, "Choose at least one bit, all within the " + length.ToString() + " bits of the data", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if ((txtBits.Text.Length > 0) && !BitPattern.isPattern(txtBits.Text))
			{
				MessageBox.Show(this, "The new bits may hold only 0s and 1s", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			insertPos = pos;
			nbBitsRem = count;
			bits = txtBits.Text;
			this.DialogResult = DialogResult.OK;
		}
	}
}
