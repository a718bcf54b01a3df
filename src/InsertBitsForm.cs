/*
 * Asks for an insert position and a bit string and, on a valid OK, leaves them in insertPos and
 * bits for the caller. Nothing is read from the data itself; only its length bounds the position.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinBit
{
	/// <summary>
	/// Asks where to insert bits (0 to the data's length) and which bits.
	/// </summary>
	public class InsertBitsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblPos;
		private System.Windows.Forms.NumericUpDown numPos;
		private System.Windows.Forms.Label lblBits;
		private System.Windows.Forms.TextBox txtBits;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public int insertPos = 0;
		public string bits = "";

		public InsertBitsForm(int length)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The position runs from 0 to length inclusive, so a value equal to the length puts
			// the new bits after the last one.
			numPos.Maximum = length;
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
			this.lblBits = new System.Windows.Forms.Label();
			this.txtBits = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numPos)).BeginInit();
			this.SuspendLayout();
			// 
			// lblPos
			// 
			this.lblPos.Location = new System.Drawing.Point(8, 8);
			this.lblPos.Name = "lblPos";
			this.lblPos.Size = new System.Drawing.Size(112, 20);
			this.lblPos.TabIndex = 0;
			this.lblPos.Text = "Insert at bit index:";
			this.lblPos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numPos
			// 
			this.numPos.Location = new System.Drawing.Point(128, 8);
			this.numPos.Name = "numPos";
			this.numPos.Size = new System.Drawing.Size(96, 20);
			this.numPos.TabIndex = 1;
			// 
			// lblBits
			// 
			this.lblBits.Location = new System.Drawing.Point(8, 36);
			this.lblBits.Name = "lblBits";
			this.lblBits.Size = new System.Drawing.Size(112, 20);
			this.lblBits.TabIndex = 2;
			this.lblBits.Text = "Bits (0 and 1):";
			this.lblBits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtBits
			// 
			this.txtBits.Location = new System.Drawing.Point(128, 36);
			this.txtBits.Name = "txtBits";
			this.txtBits.Size = new System.Drawing.Size(216, 20);
			this.txtBits.TabIndex = 3;
			this.txtBits.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(184, 68);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(268, 68);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// InsertBitsForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(352, 100);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblPos,
																		  this.numPos,
																		  this.lblBits,
																		  this.txtBits,
																		  this.btnOK,
																		  this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InsertBitsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Insert bits";
			((System.ComponentModel.ISupportInitialize)(this.numPos)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Empty text fails isPattern, so an OK result carries at least one bit. The dialog
			// stays open until the input is valid or it is cancelled.
			if (!BitPattern.isPattern(txtBits.Text))
			{
				MessageBox.Show(this, "Enter the bits to insert as 0s and 1s", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			insertPos = (int)numPos.Value;
			bits = txtBits.Text;
			this.DialogResult = DialogResult.OK;
		}
	}
}
