// Part of the stand-in for the outside DotNetWidgets library (see DotNetToolbar.cs).
using System;
using System.Windows.Forms;

namespace DotNetWidgets
{
	/// <summary>
	/// A toolbar button that performs its menu item when clicked. ImageIndex, ToolTipText and
	/// Enabled are those of ToolBarButton.
	/// </summary>
	public class DotNetToolbarButtonItem : DotNetToolbarItem
	{
		public MenuItem MenuInvoke = null;
	}
}
