// Part of the stand-in for the outside DotNetWidgets library (see DotNetToolbar.cs).
using System;
using System.Windows.Forms;

namespace DotNetWidgets
{
	/// <summary>
	/// An item of a DotNetToolbar: a Windows Forms ToolBarButton that can begin a group.
	/// </summary>
	public class DotNetToolbarItem : System.Windows.Forms.ToolBarButton
	{
		private bool beginGroup = false;

		/// <summary>
		/// A separator before the item. Form1 sets it after the item is on the toolbar, so the
		/// separator is put in then.
		/// </summary>
		public bool BeginGroup
		{
			get
			{
				return beginGroup;
			}
			set
			{
				if (value && !beginGroup && (this.Parent != null))
					this.Parent.Buttons.Insert(this.Parent.Buttons.IndexOf(this), NewSeparator());
				beginGroup = value;
			}
		}

		internal static ToolBarButton NewSeparator()
		{
			ToolBarButton separator = new ToolBarButton();
			separator.Style = ToolBarButtonStyle.Separator;
			return separator;
		}
	}
}
