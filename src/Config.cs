/*
 * Holds every setting as public fields and ArrayLists so that XmlSerializer can write the whole
 * object to a file and read it back. DeSerializer builds a new Config from the file. Serializer
 * writes the current one out, replacing any file already there. Colors and window geometry are
 * kept as plain ints.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace WinBit
{
	/// <summary>
	/// The program's settings, read from and written to an XML file (Config.xml).
	/// </summary>
	public class Config
	{
		public bool showAscii;
		public bool adrBit;
		public bool adrByteDec;
		public bool adrByteHex;
		public bool reverseRemainder;
		public bool textModeEnabled;
		public bool graphicModeEnabled;
		public bool hexModeEnabled;

		public int rxval;
		public int bitsPerRow;
		public int back;
		public int fore;
		public int pixOne;
		public int pixZero;
		public int pixSize;
		public int hexback;
		public int hextext;
		public int height;
		public int width;
		public int left;
		public int top;

		public string str0;
		public string str1;
		public string fontName;
		public string selTab;
		public float fontSize;
		public FontStyle fontStyle;
		public GraphicsUnit fontUnit;
		public byte GdiCharSet;
		public FormWindowState winState;

		/// <summary>
		/// XmlArrayItem tells the serializer which element type each ArrayList holds, so the
		/// patterns come back as BitPattern objects and the recent list as strings.
		/// </summary>
		[XmlArrayItem(typeof(BitPattern))]
		public ArrayList patternArrayList;
		[XmlArrayItem(typeof(string))]
		public ArrayList recent;

		/// <summary>
		/// Reads the settings from file. A missing or unreadable file throws.
		/// </summary>
		public static Config DeSerializer(string file)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(Config));
			FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
			try
			{
				return (Config)serializer.Deserialize(fs);
			}
			finally
			{
				// Closing in finally releases the file even when the XML is malformed and
				// Deserialize throws.
				fs.Close();
			}
		}

		public void Serializer(string file)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(Config));
			FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write);
			try
			{
				serializer.Serialize(fs, this);
			}
			finally
			{
				fs.Close();
			}
		}
	}
}
