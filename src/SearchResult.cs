using System;
using System.Drawing;

namespace WinBit
{
	/// <summary>
	/// The hits of one search: the pattern, its length, the color it is marked with, and its
	/// positions relative to the trim start.
	/// </summary>
	public class SearchResult
	{
		public int length;
		public Color color;
		public int[] positions;
		public string pattern;

		public SearchResult(int length, Color color, int[] positions, string pattern)
		{
			this.length = length;
			this.color = color;
			this.positions = positions;
			this.pattern = pattern;
		}
	}
}
