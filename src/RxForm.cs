/*
 * Modal dialog that asks for a block width of at least two bits. The constructor seeds the spinner
 * from the caller's value. OK copies the spinner into the public bits field, which the caller
 * reads once ShowDialog returns OK, while Cancel leaves bits as passed in.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinBit
{
	/// <summary>
	/// Asks for the block width of the Rx transform: 2 bits or more.
	/// </summary>
	public class RxForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblBits;
		private System.Windows.Forms.NumericUpDown numBits;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public int bits;

		public RxForm(int bits)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.bits = bits;
			// Clamped because the spinner's Minimum is 2 and a smaller Value would throw; with
			// bits 0 it shows 2 while the field stays 0.
			numBits.Value = Math.Max(bits, 2);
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
			this.lblBits = new System.Windows.Forms.Label();
			this.numBits = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numBits)).BeginInit();
			this.SuspendLayout();
			// 
			// lblBits
			// 
			this.lblBits.Location = new System.Drawing.Point(8, 8);
			this.lblBits.Name = "lblBits";
			this.lblBits.Size = new System.Drawing.Size(136, 20);
			this.lblBits.TabIndex = 0;
			this.lblBits.Text = "Reverse blocks of (bits):";
			this.lblBits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numBits
			// 
			this.numBits.Location = new System.Drawing.Point(152, 8);
			this.numBits.Maximum = new System.Decimal(new int[] {
																	2147483647,
																	0,
																	0,
																	0});
			this.numBits.Minimum = new System.Decimal(new int[] {
																	2,
																	0,
																	0,
																	0});
			this.numBits.Name = "numBits";
			this.numBits.Size = new System.Drawing.Size(80, 20);
			this.numBits.TabIndex = 1;
			this.numBits.Value = new System.Decimal(new int[] {
																  2,
																  0,
																  0,
																  0});
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(76, 40);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(160, 40);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// RxForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(244, 72);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblBits,
																		  this.numBits,
																		  this.btnOK,
																		  this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RxForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rx";
			((System.ComponentModel.ISupportInitialize)(this.numBits)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			bits = (int)numBits.Value;
			this.DialogResult = DialogResult.OK;
		}
	}
}
