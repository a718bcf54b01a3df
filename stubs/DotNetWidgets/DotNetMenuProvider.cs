// Stand-in for the outside DotNetWidgets library's menu renderer, which no package registry
// serves. It keeps the members WinBit's Form1 sets (an image list, an owner form, an image
// index and a special drawing flag per menu item) and draws nothing: the menus keep Windows
// Forms' own drawing, without images.
using System;
using System.Windows.Forms;

namespace DotNetWidgets
{
	public class DotNetMenuProvider
	{
		public ImageList ImageList = null;
		public Form OwnerForm = null;

		public void SetDrawSpecial(MenuItem item, bool drawSpecial)
		{
		}

		public void SetImageIndex(MenuItem item, int imageIndex)
		{
		}
	}
}
