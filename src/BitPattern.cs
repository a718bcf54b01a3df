using System;

namespace WinBit
{
	/// <summary>
	/// A named bit pattern, a string of '0' and '1', kept in Config.xml.
	/// </summary>
	public class BitPattern
	{
		public string name;
		public string pattern;

		public BitPattern()
		{
		}

		public BitPattern(string name, string pattern)
		{
			this.name = name;
			this.pattern = pattern;
		}

		/// <summary>
		/// True when s is a pattern: not empty, and only '0' and '1'.
		/// </summary>
		public static bool isPattern(string s)
		{
			if ((s == null) || (s.Length == 0))
				return false;

			for (int i=0;i<s.Length;i++)
			{
				if ((s[i] != '0') && (s[i] != '1'))
					return false;
			}

			return true;
		}

		public override string ToString()
		{
			return name + " (" + pattern + ")";
		}
	}
}
