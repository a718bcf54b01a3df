using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinBit
{
	/// <summary>
	/// Asks which bits to delete: a start index and a number of bits, all within the data.
	/// </summary>
	public class DeleteBitsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblPos;
		private System.Windows.Forms.NumericUpDown numPos;
		private System.Windows.Forms.Label lblCount;
		private System.Windows.Forms.NumericUpDown numCount;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public int insertPos = 0;
		public int nbBitsRem = 0;

		private int length;

		public DeleteBitsForm(int length)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.length = length;
			numPos.Maximum = length;
			numCount.Maximum = length;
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
			this.lblPos.Text = "Delete from bit index:";
			this.lblPos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numPos
			// 
			this.numPos.Location = new System.Drawing.Point(128, 8);
			this.numPos.Name = "numPos";
			this.numPos.Size = new System.Drawing.Size(96, 20);
			this.numPos.TabIndex = 1;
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
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(100, 68);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(184, 68);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// DeleteBitsForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(268, 100);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblPos,
																		  this.numPos,
																		  this.lblCount,
																		  this.numCount,
																		  this.btnOK,
																		  this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeleteBitsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Delete bits";
			((System.ComponentModel.ISupportInitialize)(this.numPos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numCount)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			int pos = (int)numPos.Value;
			int count = (int)numCount.Value;
			if ((count < 1) || (pos + count > length))
			{
				MessageBox.Show(this, "Choose at least one bit, all within the " + length.ToString() + " bits of the data", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			insertPos = pos;
			nbBitsRem = count;
			this.DialogResult = DialogResult.OK;
		}
	}
}
