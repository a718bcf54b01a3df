// Part of the stand-in for the outside DotNetWidgets library (see DotNetToolbar.cs).
using System;

namespace DotNetWidgets
{
	/// <summary>
	/// Data of DotNetToolbar.ButtonClick.
	/// </summary>
	public class DotNetToolbarItemClickEventArgs : EventArgs
	{
	}
}
