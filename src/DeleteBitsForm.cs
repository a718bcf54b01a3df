using System;
using System.Windows.Forms;

namespace WinBit
{
	/// <summary>
	/// Asks which bits to delete: a start index and a number of bits, all within the data. It is
	/// EditBitsForm without new bits, so bits stays empty.
	/// </summary>
	public class DeleteBitsForm : EditBitsForm
	{
		public DeleteBitsForm(int length) : base(length, null)
		{
			this.lblPos.Text = "Delete from bit index:";
			this.lblBits.Visible = false;
			this.txtBits.Visible = false;
			this.btnOK.Top = this.lblBits.Top;
			this.btnCancel.Top = this.lblBits.Top;
			this.ClientSize = new System.Drawing.Size(352, this.lblBits.Top + 32);
			this.Text = "Delete bits";
		}
	}
}
