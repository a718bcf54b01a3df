using System;

namespace WinBit
{
	/// <summary>
	/// The edition of this build. It carries no licence, so it is the demo edition, with the
	/// 14-day trial of Form1.fixDemo and one set of search results at a time.
	/// </summary>
	public class Version
	{
		public static string version()
		{
			return "demo";
		}
	}
}
