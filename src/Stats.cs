using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinBit
{
	/// <summary>
	/// Shows the number of bits and bytes of the data and how many bits are ones and zeros.
	/// With no data (ba null) it shows zeros.
	/// </summary>
	public class Stats : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblStats;
		private System.Windows.Forms.Button btnOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Stats(BitArray ba)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			int bits = 0;
			int ones = 0;
			if (ba != null)
			{
				bits = ba.Count;
				for (int i=0;i<bits;i++)
				{
					if (ba[i])
						ones++;
				}
			}

			lblStats.Text = "Bits: " + bits.ToString() + "\n" +
				"Bytes: " + (bits/8).ToString() + "\n\n" +
				"Ones: " + ones.ToString() + " (" + percent(ones, bits) + ")\n" +
				"Zeros: " + (bits-ones).ToString() + " (" + percent(bits-ones, bits) + ")";
		}

		private static string percent(int part, int whole)
		{
			double p = (whole == 0) ? 0 : (100.0 * part / whole);
			return p.ToString("0.00") + "%";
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
			this.lblStats = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblStats
			// 
			this.lblStats.Location = new System.Drawing.Point(8, 8);
			this.lblStats.Name = "lblStats";
			this.lblStats.Size = new System.Drawing.Size(232, 88);
			this.lblStats.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(88, 104);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// Stats
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(248, 136);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblStats,
																		  this.btnOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Stats";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Statistics";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
