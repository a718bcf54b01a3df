// Stand-in for the outside DotNetWidgets toolbar library, which no package registry serves.
// Written from what WinBit's Form1 calls, on top of Windows Forms' own ToolBar: the buttons
// show their images and tool tips, and a click on an enabled button raises ButtonClick and
// performs the button's menu item. It has none of the library's own drawing.
using System;
using System.Windows.Forms;

namespace DotNetWidgets
{
	/// <summary>
	/// A toolbar docked at the top of its form whose buttons run their menu items.
	/// </summary>
	public class DotNetToolbar : System.Windows.Forms.ToolBar
	{
		public delegate void ButtonClickEventHandler(object sender, DotNetToolbarItemClickEventArgs e);

		public new event ButtonClickEventHandler ButtonClick;

		private DotNetToolbarItemCollection buttons;

		public DotNetToolbar()
		{
			this.buttons = new DotNetToolbarItemCollection(this);
			this.Dock = System.Windows.Forms.DockStyle.Top;
			this.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.ShowToolTips = true;
		}

		public new DotNetToolbarItemCollection Buttons
		{
			get
			{
				return buttons;
			}
		}

		protected override void OnButtonClick(ToolBarButtonClickEventArgs e)
		{
			base.OnButtonClick(e);

			DotNetToolbarButtonItem item = e.Button as DotNetToolbarButtonItem;
			if ((item == null) || !item.Enabled)
				return;

			if (ButtonClick != null)
				ButtonClick(this, new DotNetToolbarItemClickEventArgs());

			if (item.MenuInvoke != null)
				item.MenuInvoke.PerformClick();
		}
	}

	/// <summary>
	/// The toolbar's items; each is added to the underlying ToolBar, after a separator where it
	/// begins a group.
	/// </summary>
	public class DotNetToolbarItemCollection
	{
		private ToolBar toolbar;

		public DotNetToolbarItemCollection(ToolBar toolbar)
		{
			this.toolbar = toolbar;
		}

		public void AddRange(DotNetToolbarItem[] items)
		{
			for (int i=0;i<items.Length;i++)
			{
				if (items[i].BeginGroup)
					toolbar.Buttons.Add(DotNetToolbarItem.NewSeparator());
				toolbar.Buttons.Add(items[i]);
			}
		}
	}
}
