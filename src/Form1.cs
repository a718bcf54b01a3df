/*
 * Main window of a bit viewer. A file is read into a BitArray with each byte's bits reversed, so
 * index 0 is the first byte's most significant bit. The bits are then shown three ways: rows of
 * zero/one strings, a pixel bitmap, and hex bytes with optional ASCII. Bits per row, the start and
 * end trims and the scroll positions are shared fields that each init/draw pair reads, and Redraw
 * recopies them from the controls before redrawing every view. Searches store match positions,
 * counted from the start trim, in SearchResult objects that the text and graphic views color.
 * Transforms build a new array, copy the trimmed ends unchanged, and then redraw through the
 * Redraw button. Settings are loaded from and saved to Config.xml in the program's base directory.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace WinBit
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuFile;
		private DotNetWidgets.DotNetToolbar dotNetToolbar1;
		private DotNetWidgets.DotNetMenuProvider dotNetMenuProvider1;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.MenuItem mnuFileOpen;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;

		/// <summary>
		/// The loaded bits, with index 0 as the most significant bit of the first file byte. It is
		/// null while no file is open, and every init and draw method checks for that before using
		/// it.
		/// </summary>
		private System.Collections.BitArray ba;
		private System.Windows.Forms.MenuItem mnuView;
		private System.Windows.Forms.MenuItem mnuViewStats;
		private System.Windows.Forms.MenuItem mnuFileStop;
		private System.Windows.Forms.MenuItem mnuEdit;
		private System.Windows.Forms.MenuItem mnuEditSearch;
		private System.Windows.Forms.ImageList smallImageList;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuFileExit;
		private DotNetWidgets.DotNetToolbarButtonItem tbOpen;
		private DotNetWidgets.DotNetToolbarButtonItem tbStop;
		private DotNetWidgets.DotNetToolbarButtonItem tbStats;
		private DotNetWidgets.DotNetToolbarButtonItem tbSearch;
		/// <summary>
		/// Bits per row for all three views. Only openFile and btnRedraw_Click copy it from
		/// numBitsPerRow, so a new spinner value has no effect until Redraw.
		/// </summary>
		private int cols = 0;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuEditPrefs;
		private DotNetWidgets.DotNetToolbarButtonItem tbPrefs;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mnuEditFont;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numTrimEnd;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numTrimStart;
		private System.Windows.Forms.Button btnRedraw;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numBitsPerRow;
		private System.Windows.Forms.MenuItem mnuEditBitpatterns;
		private System.Windows.Forms.MenuItem mnuEditSearchBP;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem mnuHelpHelp;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem mnuHelpAbout;
		private System.Windows.Forms.MenuItem mnuHelpDisclaimer;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.MenuItem mnuFileClose;
		private DotNetWidgets.DotNetToolbarButtonItem tbClose;
		private DotNetWidgets.DotNetToolbarButtonItem tbFont;
		private DotNetWidgets.DotNetToolbarButtonItem tbFindPattern;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// BitPattern entries, each with a name and a '0'/'1' pattern string. BitPatternsForm edits
		/// them, "Count bit patterns" counts them, and they are saved in the config.
		/// </summary>
		private System.Collections.ArrayList patternArrayList;
		/// <summary>
		/// Pixel colors for 0 and 1 bits in graphic mode; a match's color overrides them.
		/// </summary>
		private System.Drawing.Color colZero;
		private System.Drawing.Color colOne;
		private System.Windows.Forms.VScrollBar vScroll;
		private System.Windows.Forms.HScrollBar hScroll;
		private System.Windows.Forms.MenuItem mnuTransform;
		private System.Windows.Forms.MenuItem mnuTransformR8;
		private System.Windows.Forms.MenuItem mnuTransformR16;
		private System.Windows.Forms.MenuItem mnuTransformR32;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem mnuTransformReverse;
		private System.Windows.Forms.MenuItem mnuFileRedraw;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem mnuTransformByteSwap;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.VScrollBar vScrollText;
		/// <summary>
		/// SearchResult list drawn over the text and graphic views; positions are relative to
		/// currTrimStart. Opening a file and every Redraw clear it.
		/// </summary>
		private System.Collections.ArrayList searchResArray;
		private System.Windows.Forms.MenuItem mnuEditClear;
		private DotNetWidgets.DotNetToolbarButtonItem tbClearSearchRes;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem mnuFileRecent;
		private DotNetWidgets.DotNetToolbarButtonItem tbHelp;
		/// <summary>
		/// Full paths, newest first, capped at five by mnuFileOpen_Click. An entry's index equals
		/// its item's index in the Recent files submenu, which recent_Click relies on.
		/// </summary>
		private System.Collections.ArrayList recent;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem mnuTransformInvert;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.RichTextBox richTextBox2;
		private System.Windows.Forms.VScrollBar vScrollHex;
		private System.Windows.Forms.MenuItem mnuTransformRx;
		private System.Windows.Forms.MenuItem mnuTransformRowReverse;
		private DotNetWidgets.DotNetToolbarButtonItem tbSave;
		private System.Windows.Forms.MenuItem mnuFileSaveAs;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.StatusBarPanel sbStatus;
		private System.Windows.Forms.StatusBarPanel sbBits;
		private System.Windows.Forms.MenuItem mnuEditInsert;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem mnuEditEdit;
		private System.Windows.Forms.MenuItem mnuEditDelete;
		private System.Windows.Forms.MenuItem mnuEditFindHex;

		/// <summary>
		/// Digit count of the largest row-start address. drawText uses it to turn a bit position
		/// into a character offset, since every line is this many digits plus ": ", the bits, and
		/// "\n".
		/// </summary>
		int currMaxDescrLen = 0;
		/// <summary>
		/// Bits hidden at the start and end of the array, as copied from the spinners at the last
		/// open or Redraw. Searches, transforms, saving and every view honor them.
		/// </summary>
		int currTrimStart = 0;
		int currTrimEnd = 0;
		/// <summary>
		/// Set by Stop and polled by the search loops. The click can only be handled because those
		/// loops call Application.DoEvents at every position.
		/// </summary>
		bool abortSearch = false;
		/// <summary>
		/// Total bit count, used to bound the trim spinners so that start trim plus end trim never
		/// exceed it.
		/// </summary>
		long filesize = 0;
		/// <summary>
		/// Strings written for a 0 bit and a 1 bit in text mode. They can be changed in
		/// preferences.
		/// </summary>
		string str0 = ".";
		string str1 = "X";
		/// <summary>
		/// Side length in pixels of the square drawn for each bit. readSettings turns a stored 0
		/// into 1.
		/// </summary>
		int pixelSize = 1;
		/// <summary>
		/// Chooses whether a trailing group shorter than the group size is reversed as it stands or
		/// copied unchanged by the R8/R16/R32/Rx transforms.
		/// </summary>
		bool reverseRemainder = false;
		bool textModeEnabled = true;
		bool graphicModeEnabled = true;
		/// <summary>
		/// Bit index, trim included, of the first character row drawText last wrote. Its
		/// position-based marking measures offsets from it.
		/// </summary>
		int currStartIndexText = 0;
		/// <summary>
		/// Underlined copy of the text view's font and the font it was made from. drawText rebuilds
		/// the copy only when the view font differs from ulFontBase.
		/// </summary>
		Font ulFont = null;
		Font ulFontBase = null;
		/// <summary>
		/// Scroll values at the last redraw. A scroll event that leaves the value unchanged then
		/// skips redrawing.
		/// </summary>
		int textScrollPos = 0;
		int graphScrollPosH = 0;
		int graphScrollPosV = 0;
		bool hexModeEnabled = true;
		int hexScrollPos = 0;
		/// <summary>
		/// Group size for the Rx transform, kept between uses and saved. readSettings raises
		/// anything below 2 to 2, because reverseX advances by this many bits per step.
		/// </summary>
		int rxval = 2;
		/// <summary>
		/// Address style for hex rows: drawHex uses a decimal byte offset when adrByteDec is set, a
		/// hex byte offset when adrByteHex is set, and otherwise the bit index. adrBit itself is
		/// only saved and restored.
		/// </summary>
		bool adrBit = true;
		bool adrByteDec = false;
		bool adrByteHex = false;
		/// <summary>
		/// When set, each hex row is followed by the printable characters of its bytes.
		/// </summary>
		bool showAscii = true;

		/// <summary>
		/// File named on the command line, opened in Form1_Load once settings and searchResArray
		/// exist.
		/// </summary>
		string file2open = null;

		public Form1(string[] args)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Only the first argument is used, and only when that path exists. It is not opened
			// here because openFile clears searchResArray, which Form1_Load creates.
			if ((args != null) && (args.Length > 0))
			{
				if (File.Exists(args[0]))
					file2open = args[0];
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuFileOpen = new System.Windows.Forms.MenuItem();
			this.mnuFileClose = new System.Windows.Forms.MenuItem();
			this.mnuFileSaveAs = new System.Windows.Forms.MenuItem();
			this.mnuFileStop = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.mnuFileRedraw = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.mnuFileRecent = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuFileExit = new System.Windows.Forms.MenuItem();
			this.mnuEdit = new System.Windows.Forms.MenuItem();
			this.mnuEditInsert = new System.Windows.Forms.MenuItem();
			this.mnuEditEdit = new System.Windows.Forms.MenuItem();
			this.mnuEditDelete = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.mnuEditFont = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuEditSearch = new System.Windows.Forms.MenuItem();
			this.mnuEditClear = new System.Windows.Forms.MenuItem();
			this.mnuEditSearchBP = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuEditBitpatterns = new System.Windows.Forms.MenuItem();
			this.mnuEditPrefs = new System.Windows.Forms.MenuItem();
			this.mnuView = new System.Windows.Forms.MenuItem();
			this.mnuViewStats = new System.Windows.Forms.MenuItem();
			this.mnuTransform = new System.Windows.Forms.MenuItem();
			this.mnuTransformR8 = new System.Windows.Forms.MenuItem();
			this.mnuTransformR16 = new System.Windows.Forms.MenuItem();
			this.mnuTransformR32 = new System.Windows.Forms.MenuItem();
			this.mnuTransformRx = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuTransformReverse = new System.Windows.Forms.MenuItem();
			this.mnuTransformRowReverse = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuTransformByteSwap = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.mnuTransformInvert = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuHelpHelp = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mnuHelpDisclaimer = new System.Windows.Forms.MenuItem();
			this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
			this.dotNetToolbar1 = new DotNetWidgets.DotNetToolbar();
			this.tbOpen = new DotNetWidgets.DotNetToolbarButtonItem();
			this.tbClose = new DotNetWidgets.DotNetToolbarButtonItem();
			this.tbSave = new DotNetWidgets.DotNetToolbarButtonItem();
			this.tbStop = new DotNetWidgets.DotNetToolbarButtonItem();
			this.tbStats = new DotNetWidgets.DotNetToolbarButtonItem();
			this.tbPrefs = new DotNetWidgets.DotNetToolbarButtonItem();
			this.tbFont = new DotNetWidgets.DotNetToolbarButtonItem();
			this.tbSearch = new DotNetWidgets.DotNetToolbarButtonItem();
			this.tbClearSearchRes = new DotNetWidgets.DotNetToolbarButtonItem();
			this.tbFindPattern = new DotNetWidgets.DotNetToolbarButtonItem();
			this.tbHelp = new DotNetWidgets.DotNetToolbarButtonItem();
			this.smallImageList = new System.Windows.Forms.ImageList(this.components);
			this.dotNetMenuProvider1 = new DotNetWidgets.DotNetMenuProvider();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.sbStatus = new System.Windows.Forms.StatusBarPanel();
			this.sbBits = new System.Windows.Forms.StatusBarPanel();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.panel1 = new System.Windows.Forms.Panel();
			this.numTrimStart = new System.Windows.Forms.NumericUpDown();
			this.numTrimEnd = new System.Windows.Forms.NumericUpDown();
			this.numBitsPerRow = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnRedraw = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.panel5 = new System.Windows.Forms.Panel();
			this.vScrollText = new System.Windows.Forms.VScrollBar();
			this.panel6 = new System.Windows.Forms.Panel();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.hScroll = new System.Windows.Forms.HScrollBar();
			this.panel3 = new System.Windows.Forms.Panel();
			this.vScroll = new System.Windows.Forms.VScrollBar();
			this.panel4 = new System.Windows.Forms.Panel();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.richTextBox2 = new System.Windows.Forms.RichTextBox();
			this.panel7 = new System.Windows.Forms.Panel();
			this.vScrollHex = new System.Windows.Forms.VScrollBar();
			this.panel8 = new System.Windows.Forms.Panel();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.mnuEditFindHex = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.sbStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbBits)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numTrimStart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTrimEnd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numBitsPerRow)).BeginInit();
			this.panel2.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.panel5.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.panel7.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuFile,
																					  this.mnuEdit,
																					  this.mnuView,
																					  this.mnuTransform,
																					  this.mnuHelp});
			// 
			// mnuFile
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuFile, true);
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuFileOpen,
																					this.mnuFileClose,
																					this.mnuFileSaveAs,
																					this.mnuFileStop,
																					this.menuItem7,
																					this.mnuFileRedraw,
																					this.menuItem8,
																					this.mnuFileRecent,
																					this.menuItem1,
																					this.mnuFileExit});
			this.mnuFile.Text = "File";
			this.mnuFile.Popup += new System.EventHandler(this.mnuFile_Popup);
			this.mnuFile.Click += new System.EventHandler(this.mnuFile_Click);
			// 
			// mnuFileOpen
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuFileOpen, true);
			this.dotNetMenuProvider1.SetImageIndex(this.mnuFileOpen, 0);
			this.mnuFileOpen.Index = 0;
			this.mnuFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.mnuFileOpen.Text = "Open...";
			this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
			// 
			// mnuFileClose
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuFileClose, true);
			this.dotNetMenuProvider1.SetImageIndex(this.mnuFileClose, 1);
			this.mnuFileClose.Index = 1;
			this.mnuFileClose.Text = "Close";
			this.mnuFileClose.Click += new System.EventHandler(this.mnuFileClose_Click);
			// 
			// mnuFileSaveAs
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuFileSaveAs, true);
			this.mnuFileSaveAs.Enabled = false;
			this.mnuFileSaveAs.Index = 2;
			this.mnuFileSaveAs.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.mnuFileSaveAs.Text = "Save as...";
			this.mnuFileSaveAs.Click += new System.EventHandler(this.mnuFileSaveAs_Click);
			// 
			// mnuFileStop
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuFileStop, true);
			this.mnuFileStop.Index = 3;
			this.mnuFileStop.Text = "Stop";
			this.mnuFileStop.Visible = false;
			this.mnuFileStop.Click += new System.EventHandler(this.mnuFileStop_Click);
			// 
			// menuItem7
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.menuItem7, true);
			this.menuItem7.Index = 4;
			this.menuItem7.Text = "-";
			// 
			// mnuFileRedraw
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuFileRedraw, true);
			this.mnuFileRedraw.Index = 5;
			this.mnuFileRedraw.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.mnuFileRedraw.Text = "Redraw";
			this.mnuFileRedraw.Click += new System.EventHandler(this.btnRedraw_Click);
			// 
			// menuItem8
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.menuItem8, true);
			this.menuItem8.Index = 6;
			this.menuItem8.Text = "-";
			// 
			// mnuFileRecent
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuFileRecent, true);
			this.mnuFileRecent.Index = 7;
			this.mnuFileRecent.Text = "Recent files";
			// 
			// menuItem1
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.menuItem1, true);
			this.menuItem1.Index = 8;
			this.menuItem1.Text = "-";
			// 
			// mnuFileExit
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuFileExit, true);
			this.mnuFileExit.Index = 9;
			this.mnuFileExit.Shortcut = System.Windows.Forms.Shortcut.CtrlQ;
			this.mnuFileExit.Text = "Exit";
			this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
			// 
			// mnuEdit
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuEdit, true);
			this.mnuEdit.Index = 1;
			this.mnuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuEditInsert,
																					this.mnuEditEdit,
																					this.mnuEditDelete,
																					this.menuItem11,
																					this.mnuEditFont,
																					this.menuItem3,
																					this.mnuEditSearch,
																					this.mnuEditFindHex,
																					this.mnuEditClear,
																					this.mnuEditSearchBP,
																					this.menuItem2,
																					this.mnuEditBitpatterns,
																					this.mnuEditPrefs});
			this.mnuEdit.Text = "Edit";
			this.mnuEdit.Popup += new System.EventHandler(this.mnuEdit_Popup);
			// 
			// mnuEditInsert
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuEditInsert, true);
			this.mnuEditInsert.Index = 0;
			this.mnuEditInsert.Text = "Insert bits...";
			this.mnuEditInsert.Click += new System.EventHandler(this.mnuEditInsert_Click);
			// 
			// mnuEditEdit
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuEditEdit, true);
			this.mnuEditEdit.Index = 1;
			this.mnuEditEdit.Text = "Edit bits...";
			this.mnuEditEdit.Click += new System.EventHandler(this.mnuEditEdit_Click);
			// 
			// mnuEditDelete
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuEditDelete, true);
			this.mnuEditDelete.Index = 2;
			this.mnuEditDelete.Text = "Delete bits...";
			this.mnuEditDelete.Click += new System.EventHandler(this.mnuEditDelete_Click);
			// 
			// menuItem11
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.menuItem11, true);
			this.menuItem11.Index = 3;
			this.menuItem11.Text = "-";
			// 
			// mnuEditFont
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuEditFont, true);
			this.dotNetMenuProvider1.SetImageIndex(this.mnuEditFont, 6);
			this.mnuEditFont.Index = 4;
			this.mnuEditFont.Text = "Font...";
			this.mnuEditFont.Click += new System.EventHandler(this.mnuEditFont_Click);
			// 
			// menuItem3
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.menuItem3, true);
			this.menuItem3.Index = 5;
			this.menuItem3.Text = "-";
			// 
			// mnuEditSearch
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuEditSearch, true);
			this.dotNetMenuProvider1.SetImageIndex(this.mnuEditSearch, 2);
			this.mnuEditSearch.Index = 6;
			this.mnuEditSearch.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this.mnuEditSearch.Text = "Find...";
			this.mnuEditSearch.Click += new System.EventHandler(this.mnuEditSearch_Click);
			// 
			// mnuEditClear
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuEditClear, true);
			this.dotNetMenuProvider1.SetImageIndex(this.mnuEditClear, 9);
			this.mnuEditClear.Index = 8;
			this.mnuEditClear.Text = "Clear results";
			this.mnuEditClear.Click += new System.EventHandler(this.btnRedraw_Click);
			// 
			// mnuEditSearchBP
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuEditSearchBP, true);
			this.dotNetMenuProvider1.SetImageIndex(this.mnuEditSearchBP, 7);
			this.mnuEditSearchBP.Index = 9;
			this.mnuEditSearchBP.Text = "Count bit patterns...";
			this.mnuEditSearchBP.Click += new System.EventHandler(this.mnuEditSearchBP_Click);
			// 
			// menuItem2
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.menuItem2, true);
			this.menuItem2.Index = 10;
			this.menuItem2.Text = "-";
			// 
			// mnuEditBitpatterns
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuEditBitpatterns, true);
			this.mnuEditBitpatterns.Index = 11;
			this.mnuEditBitpatterns.Text = "Bit patterns...";
			this.mnuEditBitpatterns.Click += new System.EventHandler(this.mnuEditBitpatterns_Click);
			// 
			// mnuEditPrefs
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuEditPrefs, true);
			this.dotNetMenuProvider1.SetImageIndex(this.mnuEditPrefs, 5);
			this.mnuEditPrefs.Index = 12;
			this.mnuEditPrefs.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this.mnuEditPrefs.Text = "Preferences...";
			this.mnuEditPrefs.Click += new System.EventHandler(this.mnuEditPrefs_Click);
			// 
			// mnuView
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuView, true);
			this.mnuView.Index = 2;
			this.mnuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuViewStats});
			this.mnuView.Text = "View";
			// 
			// mnuViewStats
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuViewStats, true);
			this.dotNetMenuProvider1.SetImageIndex(this.mnuViewStats, 4);
			this.mnuViewStats.Index = 0;
			this.mnuViewStats.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
			this.mnuViewStats.Text = "Statistics...";
			this.mnuViewStats.Click += new System.EventHandler(this.mnuViewStats_Click);
			// 
			// mnuTransform
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuTransform, true);
			this.mnuTransform.Enabled = false;
			this.mnuTransform.Index = 3;
			this.mnuTransform.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuTransformR8,
																						 this.mnuTransformR16,
																						 this.mnuTransformR32,
																						 this.mnuTransformRx,
																						 this.menuItem4,
																						 this.mnuTransformReverse,
																						 this.mnuTransformRowReverse,
																						 this.menuItem5,
																						 this.mnuTransformByteSwap,
																						 this.menuItem9,
																						 this.mnuTransformInvert});
			this.mnuTransform.Text = "Transform";
			// 
			// mnuTransformR8
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuTransformR8, true);
			this.mnuTransformR8.Index = 0;
			this.mnuTransformR8.Text = "R8";
			this.mnuTransformR8.Click += new System.EventHandler(this.mnuTransformR8_Click);
			// 
			// mnuTransformR16
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuTransformR16, true);
			this.mnuTransformR16.Index = 1;
			this.mnuTransformR16.Text = "R16";
			this.mnuTransformR16.Click += new System.EventHandler(this.mnuTransformR16_Click);
			// 
			// mnuTransformR32
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuTransformR32, true);
			this.mnuTransformR32.Index = 2;
			this.mnuTransformR32.Text = "R32";
			this.mnuTransformR32.Click += new System.EventHandler(this.mnuTransformR32_Click);
			// 
			// mnuTransformRx
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuTransformRx, true);
			this.mnuTransformRx.Index = 3;
			this.mnuTransformRx.Text = "Rx...";
			this.mnuTransformRx.Click += new System.EventHandler(this.mnuTransformRx_Click);
			// 
			// menuItem4
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.menuItem4, true);
			this.menuItem4.Index = 4;
			this.menuItem4.Text = "-";
			// 
			// mnuTransformReverse
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuTransformReverse, true);
			this.mnuTransformReverse.Index = 5;
			this.mnuTransformReverse.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
			this.mnuTransformReverse.Text = "Reverse data";
			this.mnuTransformReverse.Click += new System.EventHandler(this.mnuTransformReverse_Click);
			// 
			// mnuTransformRowReverse
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuTransformRowReverse, true);
			this.mnuTransformRowReverse.Index = 6;
			this.mnuTransformRowReverse.Text = "Reverse each row";
			this.mnuTransformRowReverse.Click += new System.EventHandler(this.mnuTransformRowReverse_Click);
			// 
			// menuItem5
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.menuItem5, true);
			this.menuItem5.Index = 7;
			this.menuItem5.Text = "-";
			// 
			// mnuTransformByteSwap
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuTransformByteSwap, true);
			this.mnuTransformByteSwap.Index = 8;
			this.mnuTransformByteSwap.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
			this.mnuTransformByteSwap.Text = "Byte swap";
			this.mnuTransformByteSwap.Click += new System.EventHandler(this.mnuTransformByteSwap_Click);
			// 
			// menuItem9
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.menuItem9, true);
			this.menuItem9.Index = 9;
			this.menuItem9.Text = "-";
			// 
			// mnuTransformInvert
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuTransformInvert, true);
			this.mnuTransformInvert.Index = 10;
			this.mnuTransformInvert.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
			this.mnuTransformInvert.Text = "Invert data";
			this.mnuTransformInvert.Click += new System.EventHandler(this.mnuTransformInvert_Click);
			// 
			// mnuHelp
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuHelp, true);
			this.mnuHelp.Index = 4;
			this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuHelpHelp,
																					this.menuItem6,
																					this.mnuHelpDisclaimer,
																					this.mnuHelpAbout});
			this.mnuHelp.Text = "Help";
			// 
			// mnuHelpHelp
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuHelpHelp, true);
			this.dotNetMenuProvider1.SetImageIndex(this.mnuHelpHelp, 10);
			this.mnuHelpHelp.Index = 0;
			this.mnuHelpHelp.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.mnuHelpHelp.Text = "Help...";
			this.mnuHelpHelp.Click += new System.EventHandler(this.mnuHelpHelp_Click);
			// 
			// menuItem6
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.menuItem6, true);
			this.menuItem6.Index = 1;
			this.menuItem6.Text = "-";
			// 
			// mnuHelpDisclaimer
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuHelpDisclaimer, true);
			this.mnuHelpDisclaimer.Index = 2;
			this.mnuHelpDisclaimer.Text = "Disclaimer...";
			this.mnuHelpDisclaimer.Click += new System.EventHandler(this.mnuHelpDisclaimer_Click);
			// 
			// mnuHelpAbout
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuHelpAbout, true);
			this.mnuHelpAbout.Index = 3;
			this.mnuHelpAbout.Text = "About WinBit...";
			this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
			// 
			// dotNetToolbar1
			// 
			this.dotNetToolbar1.Buttons.AddRange(new DotNetWidgets.DotNetToolbarItem[] {
																						   this.tbOpen,
																						   this.tbClose,
																						   this.tbSave,
																						   this.tbStop,
																						   this.tbStats,
																						   this.tbPrefs,
																						   this.tbFont,
																						   this.tbSearch,
																						   this.tbClearSearchRes,
																						   this.tbFindPattern,
																						   this.tbHelp});
			this.dotNetToolbar1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.dotNetToolbar1.ImageList = this.smallImageList;
			this.dotNetToolbar1.Location = new System.Drawing.Point(0, 0);
			this.dotNetToolbar1.Name = "dotNetToolbar1";
			this.dotNetToolbar1.Size = new System.Drawing.Size(568, 26);
			this.dotNetToolbar1.TabIndex = 0;
			this.dotNetToolbar1.ButtonClick += new DotNetWidgets.DotNetToolbar.ButtonClickEventHandler(this.dotNetToolbar1_ButtonClick);
			// 
			// tbOpen
			// 
			this.tbOpen.ImageIndex = 0;
			this.tbOpen.MenuInvoke = this.mnuFileOpen;
			this.tbOpen.ToolTipText = "Open a file for viewing";
			// 
			// tbClose
			// 
			this.tbClose.Enabled = false;
			this.tbClose.ImageIndex = 1;
			this.tbClose.MenuInvoke = this.mnuFileClose;
			this.tbClose.ToolTipText = "Unload file";
			// 
			// tbSave
			// 
			this.tbSave.Enabled = false;
			this.tbSave.ImageIndex = 11;
			this.tbSave.MenuInvoke = this.mnuFileSaveAs;
			this.tbSave.ToolTipText = "Save";
			// 
			// tbStop
			// 
			this.tbStop.BeginGroup = true;
			this.tbStop.Enabled = false;
			this.tbStop.ImageIndex = 3;
			this.tbStop.MenuInvoke = this.mnuFileStop;
			this.tbStop.ToolTipText = "Stop current action";
			// 
			// tbStats
			// 
			this.tbStats.BeginGroup = true;
			this.tbStats.ImageIndex = 4;
			this.tbStats.MenuInvoke = this.mnuViewStats;
			this.tbStats.ToolTipText = "View file statistics";
			// 
			// tbPrefs
			// 
			this.tbPrefs.ImageIndex = 5;
			this.tbPrefs.MenuInvoke = this.mnuEditPrefs;
			this.tbPrefs.ToolTipText = "Change preferences";
			// 
			// tbFont
			// 
			this.tbFont.ImageIndex = 6;
			this.tbFont.MenuInvoke = this.mnuEditFont;
			this.tbFont.ToolTipText = "Change font";
			// 
			// tbSearch
			// 
			this.tbSearch.BeginGroup = true;
			this.tbSearch.Enabled = false;
			this.tbSearch.ImageIndex = 2;
			this.tbSearch.MenuInvoke = this.mnuEditSearch;
			this.tbSearch.ToolTipText = "Find a bit pattern";
			// 
			// tbClearSearchRes
			// 
			this.tbClearSearchRes.Enabled = false;
			this.tbClearSearchRes.ImageIndex = 9;
			this.tbClearSearchRes.MenuInvoke = this.mnuEditClear;
			this.tbClearSearchRes.ToolTipText = "Clear search results";
			// 
			// tbFindPattern
			// 
			this.tbFindPattern.Enabled = false;
			this.tbFindPattern.ImageIndex = 7;
			this.tbFindPattern.MenuInvoke = this.mnuEditSearchBP;
			this.tbFindPattern.ToolTipText = "Search for bit patterns";
			// 
			// tbHelp
			// 
			this.tbHelp.BeginGroup = true;
			this.tbHelp.ImageIndex = 10;
			this.tbHelp.MenuInvoke = this.mnuHelpHelp;
			this.tbHelp.ToolTipText = "Help";
			// 
			// smallImageList
			// 
			this.smallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.smallImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.smallImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("smallImageList.ImageStream")));
			this.smallImageList.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// dotNetMenuProvider1
			// 
			this.dotNetMenuProvider1.ImageList = this.smallImageList;
			this.dotNetMenuProvider1.OwnerForm = this;
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 367);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.sbStatus,
																						  this.sbBits});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(568, 22);
			this.statusBar1.TabIndex = 1;
			this.statusBar1.Text = "Idle";
			// 
			// sbStatus
			// 
			this.sbStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.sbStatus.Text = "Idle";
			this.sbStatus.Width = 516;
			// 
			// sbBits
			// 
			this.sbBits.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.sbBits.Text = "Bits: ";
			this.sbBits.Width = 36;
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.numTrimStart,
																				 this.numTrimEnd,
																				 this.numBitsPerRow,
																				 this.label1,
																				 this.label2,
																				 this.label3,
																				 this.btnRedraw});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 26);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(568, 30);
			this.panel1.TabIndex = 3;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint_1);
			// 
			// numTrimStart
			// 
			this.numTrimStart.Location = new System.Drawing.Point(220, 4);
			this.numTrimStart.Maximum = new System.Decimal(new int[] {
																		 0,
																		 0,
																		 0,
																		 0});
			this.numTrimStart.Name = "numTrimStart";
			this.numTrimStart.Size = new System.Drawing.Size(56, 20);
			this.numTrimStart.TabIndex = 3;
			this.numTrimStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numTrimStart.ValueChanged += new System.EventHandler(this.numTrimStart_ValueChanged);
			// 
			// numTrimEnd
			// 
			this.numTrimEnd.Location = new System.Drawing.Point(362, 4);
			this.numTrimEnd.Maximum = new System.Decimal(new int[] {
																	   0,
																	   0,
																	   0,
																	   0});
			this.numTrimEnd.Name = "numTrimEnd";
			this.numTrimEnd.Size = new System.Drawing.Size(56, 20);
			this.numTrimEnd.TabIndex = 5;
			this.numTrimEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numTrimEnd.ValueChanged += new System.EventHandler(this.numTrimEnd_ValueChanged);
			// 
			// numBitsPerRow
			// 
			this.numBitsPerRow.Location = new System.Drawing.Point(72, 4);
			this.numBitsPerRow.Maximum = new System.Decimal(new int[] {
																		   3500,
																		   0,
																		   0,
																		   0});
			this.numBitsPerRow.Minimum = new System.Decimal(new int[] {
																		   3,
																		   0,
																		   0,
																		   0});
			this.numBitsPerRow.Name = "numBitsPerRow";
			this.numBitsPerRow.Size = new System.Drawing.Size(64, 20);
			this.numBitsPerRow.TabIndex = 2;
			this.numBitsPerRow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numBitsPerRow.Value = new System.Decimal(new int[] {
																		 100,
																		 0,
																		 0,
																		 0});
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "Bits per row:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(144, 4);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 20);
			this.label2.TabIndex = 4;
			this.label2.Text = "Trim from start:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(288, 4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 20);
			this.label3.TabIndex = 6;
			this.label3.Text = "Trim from end:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnRedraw
			// 
			this.btnRedraw.Enabled = false;
			this.btnRedraw.Location = new System.Drawing.Point(432, 4);
			this.btnRedraw.Name = "btnRedraw";
			this.btnRedraw.Size = new System.Drawing.Size(88, 20);
			this.btnRedraw.TabIndex = 2;
			this.btnRedraw.Text = "Redraw";
			this.btnRedraw.Click += new System.EventHandler(this.btnRedraw_Click);
			// 
			// panel2
			// 
			this.panel2.AutoScroll = true;
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.tabControl1});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 56);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(568, 311);
			this.panel2.TabIndex = 6;
			this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint_1);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.tabPage1,
																					  this.tabPage2,
																					  this.tabPage3});
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(568, 311);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.richTextBox1,
																				   this.panel5});
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(560, 285);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Text mode";
			// 
			// richTextBox1
			// 
			this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBox1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.richTextBox1.Location = new System.Drawing.Point(0, 0);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Horizontal;
			this.richTextBox1.Size = new System.Drawing.Size(544, 285);
			this.richTextBox1.TabIndex = 1;
			this.richTextBox1.TabStop = false;
			this.richTextBox1.Text = "";
			this.richTextBox1.WordWrap = false;
			this.richTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextBox1_KeyDown);
			this.richTextBox1.VScroll += new System.EventHandler(this.richTextBox1_VScroll);
			this.richTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.richTextBox1_KeyPress);
			this.richTextBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.richTextBox1_KeyUp);
			// 
			// panel5
			// 
			this.panel5.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.vScrollText,
																				 this.panel6});
			this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel5.Location = new System.Drawing.Point(544, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(16, 285);
			this.panel5.TabIndex = 0;
			// 
			// vScrollText
			// 
			this.vScrollText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vScrollText.LargeChange = 25;
			this.vScrollText.Location = new System.Drawing.Point(0, 0);
			this.vScrollText.Name = "vScrollText";
			this.vScrollText.Size = new System.Drawing.Size(16, 269);
			this.vScrollText.TabIndex = 1;
			this.vScrollText.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollText_Scroll);
			// 
			// panel6
			// 
			this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel6.Location = new System.Drawing.Point(0, 269);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(16, 16);
			this.panel6.TabIndex = 0;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.pictureBox1,
																				   this.hScroll,
																				   this.panel3});
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(560, 285);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Graphic mode";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(544, 269);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// hScroll
			// 
			this.hScroll.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hScroll.Location = new System.Drawing.Point(0, 269);
			this.hScroll.Name = "hScroll";
			this.hScroll.Size = new System.Drawing.Size(544, 16);
			this.hScroll.TabIndex = 1;
			this.hScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScroll_Scroll);
			// 
			// panel3
			// 
			this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.vScroll,
																				 this.panel4});
			this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel3.Location = new System.Drawing.Point(544, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(16, 285);
			this.panel3.TabIndex = 0;
			// 
			// vScroll
			// 
			this.vScroll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vScroll.LargeChange = 25;
			this.vScroll.Location = new System.Drawing.Point(0, 0);
			this.vScroll.Name = "vScroll";
			this.vScroll.Size = new System.Drawing.Size(16, 269);
			this.vScroll.TabIndex = 1;
			this.vScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScroll_Scroll);
			// 
			// panel4
			// 
			this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel4.Location = new System.Drawing.Point(0, 269);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(16, 16);
			this.panel4.TabIndex = 0;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.richTextBox2,
																				   this.panel7});
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(560, 285);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Hex mode";
			// 
			// richTextBox2
			// 
			this.richTextBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBox2.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.richTextBox2.Location = new System.Drawing.Point(0, 0);
			this.richTextBox2.Name = "richTextBox2";
			this.richTextBox2.ReadOnly = true;
			this.richTextBox2.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Horizontal;
			this.richTextBox2.Size = new System.Drawing.Size(544, 285);
			this.richTextBox2.TabIndex = 2;
			this.richTextBox2.TabStop = false;
			this.richTextBox2.Text = "";
			this.richTextBox2.WordWrap = false;
			this.richTextBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextBox1_KeyDown);
			this.richTextBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.richTextBox1_KeyPress);
			this.richTextBox2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.richTextBox1_KeyUp);
			// 
			// panel7
			// 
			this.panel7.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.vScrollHex,
																				 this.panel8});
			this.panel7.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel7.Location = new System.Drawing.Point(544, 0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(16, 285);
			this.panel7.TabIndex = 1;
			// 
			// vScrollHex
			// 
			this.vScrollHex.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vScrollHex.LargeChange = 25;
			this.vScrollHex.Location = new System.Drawing.Point(0, 0);
			this.vScrollHex.Name = "vScrollHex";
			this.vScrollHex.Size = new System.Drawing.Size(16, 269);
			this.vScrollHex.TabIndex = 1;
			this.vScrollHex.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollHex_Scroll);
			// 
			// panel8
			// 
			this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel8.Location = new System.Drawing.Point(0, 269);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(16, 16);
			this.panel8.TabIndex = 0;
			// 
			// mnuEditFindHex
			// 
			this.dotNetMenuProvider1.SetDrawSpecial(this.mnuEditFindHex, true);
			this.mnuEditFindHex.Index = 7;
			this.mnuEditFindHex.Text = "Find HEX...";
			this.mnuEditFindHex.Click += new System.EventHandler(this.mnuEditFindHex_Click);
			// 
			// Form1
			// 
			this.AcceptButton = this.btnRedraw;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(568, 389);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel2,
																		  this.panel1,
																		  this.statusBar1,
																		  this.dotNetToolbar1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "WinBit";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.sbStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbBits)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numTrimStart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTrimEnd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numBitsPerRow)).EndInit();
			this.panel2.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread, for example for the
		/// common file and font dialogs.
		/// </summary>
		[STAThread]
		static void Main(string[] args) 
		{
			Application.Run(new Form1(args));
		}

		/// <summary>
		/// Startup order: settings are loaded (or defaults set), searchResArray is created, and the
		/// Recent files menu is built. The command-line file opens only after all of this, and the
		/// demo check runs last.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e) 
		{
			bool ok = true;

			// Any exception while reading settings, for example a missing Config.xml or a stored
			// value a control rejects, leads to the defaults below. Fields assigned before the
			// failure keep what was read.
			try 
			{
				readSettings();
			} 
			catch (Exception) 
			{
				ok = false;
			}

			if (!ok) 
			{
				// Config file not found
				patternArrayList = new ArrayList();
				colOne = Color.Black;
				colZero = Color.White;
				recent = new ArrayList();
			}

			// Created before any file opens, because openFile and both draw methods use this list.
			searchResArray = new ArrayList();

			fixRecent();

			// Lets the window process pending messages, such as painting, before a possibly long
			// file read.
			Application.DoEvents();

			if (file2open != null) 
			{
				openFile(file2open);
			}

			Application.DoEvents();

			// Only a build whose version string is "demo" runs the trial check.
			if (Version.version().Equals("demo"))
				fixDemo();
		}

		/// <summary>
		/// Keeps a trial end time in a registry value under the classes root. The first run stores
		/// the time fourteen days ahead in ticks. Later runs subtract the current ticks and either
		/// show the time left or, when the value is empty or the time has passed, show an expiry
		/// message and exit.
		/// </summary>
		private void fixDemo() 
		{
			bool expired = false;
			// 15 is a marker meaning that no stored value was read, so this is a first run; the
			// message then reads "14 days".
			int days = 15;
			int hours = 0;
			int minutes = 0;

			Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(".jswb12");
			if (k == null) 
			{	
				k = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(".jswb12");
				k.SetValue("EditFlags", DateTime.Now.AddDays(14).Ticks.ToString());
				k.Close();
			}
			else 
			{
				string s = (string)k.GetValue("EditFlags");
				if ((s == null) || (s=="")) 
				{
					expired = true;
				}

				if (!expired) 
				{
					// Time left in ticks. For example, a stored end 36 hours ahead gives 1 day, 12
					// hours and 0 minutes.
					long l = long.Parse(s);
					l -= DateTime.Now.Ticks;

					if (l < 0) 
					{
						expired = true;
					}
					else 
					{
						TimeSpan t = TimeSpan.FromTicks(l);
						days = t.Days;
						hours = t.Hours;
						minutes = t.Minutes;
					}
				}
			}

			string msg = "This demo version will expire in\n";
			if (!expired) 
			{
				if (days == 15)
					msg += "14 days";
				else 
				{
					// Less than one day left drops the day count, so 0 days, 5 hours and 30
					// minutes reads "5 hours, 30 minutes".
					if (days > 0)
						msg += days.ToString() + " days, " + hours.ToString() + " hours, " + minutes.ToString() + " minutes";
					else
						msg += hours.ToString() + " hours, " + minutes.ToString() + " minutes";
				}
			}
			else 
			{
				msg = "This demo version has expired\n\nVisit www.vendor.example to\npurchase a valid license.";
			}
			MessageBox.Show(this, msg, "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Information);

			// The message is shown before exiting, so the user sees why the program closes.
			if (expired)
				Application.Exit();
		}

		/// <summary>
		/// Rebuilds the Recent files submenu from recent. Each path becomes an item showing only
		/// its file name, and every item goes to recent_Click, which finds the path by the item's
		/// position. An empty list gives a single disabled "&lt;empty&gt;" item.
		/// </summary>
		private void fixRecent() 
		{
			mnuFileRecent.MenuItems.Clear();

			// A config without a recent list leaves the field null, so an empty list takes its
			// place.
			if (recent == null) 
			{
				recent = new ArrayList();
			}

			if (recent.Count == 0) 
			{
				MenuItem emptyItem = new MenuItem("<empty>");
				emptyItem.Enabled = false;
				mnuFileRecent.MenuItems.Add(emptyItem);
				
				return;
			}
			else 
			{
				FileInfo fi = null;
				MenuItem itm = null;
				for (int i=0;i<recent.Count;i++) 
				{
					fi = new FileInfo((string)recent[i]);
					itm = new MenuItem(fi.Name);
					itm.Click += new EventHandler(recent_Click);
					mnuFileRecent.MenuItems.Add(itm);
				}
			}
		}

		/// <summary>
		/// Sets the text scroll bar's range in rows, one unit per row. The count covers the whole
		/// array, trims included; for example, 1000 bits at 100 per row gives a maximum of 11.
		/// </summary>
		private void initText() 
		{
			if (ba!=null && textModeEnabled) 
			{
				int rows = ba.Count/cols +1;
				vScrollText.Minimum = 0;
				vScrollText.Maximum = rows;				
			}
		}

		/// <summary>
		/// Sets the hex scroll bar's range like initText, but with rows widened to whole bytes,
		/// matching drawHex.
		/// </summary>
		private void initHex() 
		{
			if (ba!=null && hexModeEnabled)
			{
				int tmpCols = cols;
				// Rounds the row width up to a multiple of 8, for example 100 to 104.
				// Math.IEEERemainder is 0 exactly for multiples of 8.
				while ((Math.IEEERemainder(tmpCols, 8) != 0)) 
				{
					tmpCols++;
				}

				int rows = ba.Count/tmpCols +1;
				vScrollHex.Minimum = 0;
				vScrollHex.Maximum = rows;				
			}
		}

		/// <summary>
		/// Sizes the graphic scroll bars in bits and rows, not pixels, so one unit always moves one
		/// bit column or one row whatever pixelSize is. When graphic mode is off, both bars are
		/// disabled.
		/// </summary>
		private void initGraphic() 
		{
			if (ba!=null && graphicModeEnabled) 
			{
				int rows = ba.Count/cols +1;
				// A bar is disabled only when the content fits and the bar is at 0. A scrolled bar
				// stays enabled even if the content now fits, so the view can be moved back.
				if ((cols*pixelSize < pictureBox1.Width) && (hScroll.Value==0)) 
					hScroll.Enabled = false;
				else 
				{
					hScroll.Enabled = true;
					hScroll.Minimum = 0;
					hScroll.Maximum = cols;
				}

				if ((rows*pixelSize < pictureBox1.Height) && (vScroll.Value==0)) 
					vScroll.Enabled = false;
				else 
				{
					vScroll.Enabled = true;
					vScroll.Minimum = 0;
					vScroll.Maximum = rows;
				}
			}
			else if (!graphicModeEnabled)
			{
				hScroll.Enabled = false;
				vScroll.Enabled = false;
			}
		}

		/// <summary>
		/// Fills the hex box with the rows visible at vScrollHex. Each row holds tmpCols bits (cols
		/// rounded up to whole bytes) as two-digit hex bytes, preceded by an address and optionally
		/// followed by ASCII. Within each group of 8, ba[i] is the most significant bit, so without
		/// transforms or a start trim the bytes equal the file's bytes.
		/// </summary>
		private void drawHex() 
		{
			if (ba!=null && hexModeEnabled) 
			{
				string ascii = "";
				// Exclusive end of the shown bits; the end trim is left out.
				int totalCount = ba.Count - currTrimEnd;
				int tmpCols = cols;
				int columnCount = 0;
				byte b = 0;
				// Lines that fit in the box, plus two spare lines so a partly visible last line is
				// also filled.
				int rows = (richTextBox2.Height/richTextBox2.Font.Height) +2;

				while ((Math.IEEERemainder(tmpCols, 8) != 0)) 
				{
					tmpCols++;
				}

				// First bit of the top row, as scroll rows times row width plus the start trim.
				// For example, scroll 3, width 104 and trim 5 give 317.
				int index = (vScrollHex.Value*tmpCols)+currTrimStart;
				int startIndex = index;
				StringBuilder sb = new StringBuilder();

				for (int i=index;i<(rows*tmpCols)+startIndex;i+=8)
				{
					b = 0;
					// A final group of fewer than 8 bits before totalCount is skipped, so up to 7
					// trailing bits never appear in hex.
					if ((i+7) < totalCount) 
					{
						if (ba[i]) 
							b |= 128;
						if (ba[i+1]) 
							b |= 64;
						if (ba[i+2]) 
							b |= 32;
						if (ba[i+3]) 
							b |= 16;

						if (ba[i+4]) 
							b |= 8;
						if (ba[i+5]) 
							b |= 4;
						if (ba[i+6]) 
							b |= 2;
						if (ba[i+7]) 
							b |= 1;

						if (columnCount == 0) 
						{
							// The decimal byte address is index/8, padded by fixLen to the width
							// of a bit address.
							if (adrByteDec)
								sb.Append(fixLen((index/8), totalCount, tmpCols));
							else if (adrByteHex) 
							{
								// The hex address is left-padded with zeros to the decimal
								// version's length. For example, byte 100 with a decimal form of
								// "0100: " becomes "0064: ".
								string adr = fixLen((index/8), totalCount, tmpCols);
								string res = (index/8).ToString("X") + ": ";

								while (res.Length<adr.Length) 
								{
									res = "0" + res;
								}

								sb.Append(res);
							}
							else
								sb.Append(fixLen(index, totalCount, tmpCols));
						}

						// ToString("X") gives one digit for values below 16, so a 0 is prepended;
						// 10 becomes "0A".
						string tmp = b.ToString("X");
						if (tmp.Length<2)
							tmp = "0" + tmp;

						sb.Append(tmp + " ");

						columnCount+=8;
						index += 8;
						// Control characters such as newline (10) are shown as spaces so they
						// cannot break the row layout.
						char c = Convert.ToChar(b);
						if (Char.IsControl(c))
							ascii += " ";
						else
							ascii += Convert.ToChar(b);

						// Since tmpCols is a multiple of 8 and columnCount grows by 8, the row
						// ends exactly when the two are equal.
						if (columnCount == tmpCols) 
						{
							if (showAscii)
								sb.Append("    " + ascii + "\n");
							else
								sb.Append("\n");

							ascii = "";
							columnCount = 0;
						}
					}
				}

				// Fills the last, partial row. Each missing byte would have taken three characters
				// ("XX "), so three spaces go before the ASCII text for each missing byte to keep
				// it in the ASCII column.
				if ((ascii.Length>0) && showAscii) 
				{
					// Add missing alignment
					for (int i=columnCount;i<tmpCols;i+=8) 
					{
						ascii = "   " + ascii;
					}

					richTextBox2.Text = sb.ToString() + "    " + ascii;
				}
				else 
				{
					richTextBox2.Text = sb.ToString();
				}
			}
			else if (!hexModeEnabled) 
			{
				richTextBox2.Text = "Hex mode disabled";
			}
		}

		/// <summary>
		/// Writes the visible text rows, each starting with a padded bit address and continuing
		/// with str1/str0 for each bit, and then colors search results in two passes: one that
		/// finds the pattern text anywhere in the box, and one that maps the stored positions to
		/// character offsets.
		/// </summary>
		private void drawText() 
		{
			Font viewFont = richTextBox1.Font;

			// Mark found bit pattern with underline. The underline font is made again only when
			// the view's font has changed, not on every redraw.
			if (ulFontBase != viewFont) 
			{
				ulFontBase = viewFont;
				ulFont = new Font(viewFont,System.Drawing.FontStyle.Underline | viewFont.Style);
			}

			// Lines that fit in the box, plus two spare lines.
			int rows = (richTextBox1.Height/richTextBox1.Font.Height) +2;
			if (ba!=null && textModeEnabled) 
			{
				int totalCount = ba.Count-currTrimEnd;

				// First bit of the top row. It is saved in currStartIndexText so the
				// position-based marking can measure from it.
				int index = (vScrollText.Value*cols)+currTrimStart;
				currStartIndexText = index;
				StringBuilder builder = new StringBuilder();
				builder.Append(fixLen(index, totalCount, cols));

				for (int i=index;(i<(rows*cols)+index) && (i<totalCount);i++) 
				{
					builder.Append((ba[i])?(str1):(str0));
					// A line ends when the bits counted from the start trim fill a whole row, or
					// at the last shown bit. With cols 100 and trim 5, the first break follows bit
					// 104, where i+1-5 = 100.
					if ((((i+1-currTrimStart) % cols) == 0) && (i != currTrimStart) || (i==totalCount-1)) 
					{
						builder.Append("\n");
						// An address for the next line is added only when more bits follow, so the
						// text does not end in an empty address.
						if (i<totalCount-1)
							builder.Append(fixLen(i+1, totalCount, cols));
					}

					if (i == totalCount-1)
						break;
				}

				// Mono keeps the old formatting when the new text equals the old, so the box is
				// emptied first and every redraw starts from unformatted text.
				richTextBox1.Text = "";
				richTextBox1.Text = builder.ToString();

				// Add search results
				SearchResult res = null;
				string s = "";
				// For each result, the '0'/'1' pattern is first rewritten with the current str0
				// and str1 so it can be found in the displayed text.
				for (int i=0;i<searchResArray.Count;i++) 
				{
					res = (SearchResult)searchResArray[i];

					s = "";
					int rr = 0;
					for (rr = 0;rr<res.pattern.Length;rr++) 
					{
						if (res.pattern[rr]=='1') 
							s += str1;
						else 
							s += str0;
					}
					// Marks every text occurrence of the pattern, written with the current zero
					// and one strings, anywhere in the visible text: each is looked up in the
					// box's text (Mono's Find misses one that begins inside a failed partial
					// match) and selected. The position-based marking that follows works from the
					// stored result positions instead.
					int idx = this.richTextBox1.Text.IndexOf(s);
					while (idx > -1) 
					{
						richTextBox1.Select(idx, s.Length);
						richTextBox1.SelectionColor = res.color;
						richTextBox1.SelectionFont = ulFont;
						// The next lookup starts res.length characters after the previous hit's
						// start.
						idx = this.richTextBox1.Text.IndexOf(s, idx + res.length);
					}
					// Maps each stored position to a character offset. Positions are ascending
					// because the searches record them in scan order, which is what lets the loop
					// stop at the first one past the visible text.
					for (int j=0;j<res.positions.Length;j++) 
					{
						if (res.positions[j]+currTrimStart >= currStartIndexText) 
						{
							// Stops once a position lies more than twice the text length in bits
							// past the first shown bit, a loose bound on what the box can hold.
							if (res.positions[j]+currTrimStart > currStartIndexText + (richTextBox1.TextLength*2)) 
							{
								break;
							}

							// Each line is currMaxDescrLen digits, ": ", cols bits and "\n", so
							// every earlier row adds currMaxDescrLen + 3 characters besides its
							// bits. For example, with 3 digits, 100 per row and a match 250 bits
							// in, the match is in row 3, off = 5 + 6*2 = 17, and pos = 267.
							int off = currMaxDescrLen + 2;
							int currRow = 1;
							currRow += (res.positions[j]+currTrimStart-currStartIndexText)/cols;
							off += ((currMaxDescrLen + 3) * (currRow-1));
							int pos = res.positions[j] + off - currStartIndexText + currTrimStart;
							richTextBox1.ReadOnly = false;
							richTextBox1.Select(pos, res.length);
							int newLinePos = -1;
							// A match wholly inside one line is only selected here; its color
							// comes from the text pass above. A match that crosses a line end is
							// colored in two parts, split at the newline.
							if ((newLinePos = richTextBox1.SelectedText.IndexOf('\n')) > -1) 
							{
								richTextBox1.Select(pos, newLinePos);
								richTextBox1.SelectionColor = res.color;
								richTextBox1.SelectionFont = ulFont;
								// The second part starts after the newline and the next line's
								// address, which is currMaxDescrLen + 3 characters past the
								// newline's position, and covers the remaining bits.
								richTextBox1.Select(pos + newLinePos + currMaxDescrLen + 3, res.length-newLinePos);
								richTextBox1.SelectionColor = res.color;
								richTextBox1.SelectionFont = ulFont;
							}
							richTextBox1.ReadOnly = true;
						}
					}
				}
			}
			else if (!textModeEnabled) 
			{
				richTextBox1.Text = "Text mode disabled";
			}
		}

		/// <summary>
		/// Renders the graphic view as a bitmap holding only the visible part. Each bit is a square
		/// of pixelSize pixels in colOne or colZero, or in a search result's color. It also updates
		/// the bit count in the status bar, even when graphic mode is off.
		/// </summary>
		private void draw() 
		{
			Image oldImage = pictureBox1.Image;
			if (ba!=null) 
			{
				// Update bit count
				sbBits.Text = "Bits: " + (ba.Length - currTrimStart - currTrimEnd).ToString();
			}

			if (ba!=null && graphicModeEnabled) 
			{
				int x = 0;
				int y = 0;
				SearchResult markResult = null;
				Color color = Color.Black;

				int height = 0;
				int width = 0;
				int rowCount = ba.Count/cols +1;
				// Bit shown at the top-left pixel: scroll rows times cols, plus the horizontal
				// scroll in bits, plus the start trim.
				int bitIndex = (vScroll.Value*cols) + hScroll.Value+currTrimStart;

				// Visible width is the remaining columns times pixelSize, capped at the box. For
				// example, cols 100, hScroll 20 and pixelSize 4 give 320 pixels in a 544-pixel
				// box.
				if ((cols - hScroll.Value)*pixelSize > pictureBox1.Width) 
				{
					width = pictureBox1.Width;
				}
				else 
				{
					width = (cols - hScroll.Value)*pixelSize;
				}
				if ((rowCount - vScroll.Value)*pixelSize > pictureBox1.Height) 
				{
					height = pictureBox1.Height;
				}
				else 
				{
					height = (rowCount - vScroll.Value)*pixelSize;
				}

				// A Bitmap needs a positive size. Scrolling past the data or a collapsed box gives
				// zero, and then no image is shown.
				if ((width>0) && (height>0)) 
				{
					Bitmap bm = new Bitmap(width, height);

					while (y < height) 
					{
						int j = 0;
						x = 0;
						// j counts bits across the row while x moves by pixelSize, so the row
						// stops at the image width rather than at cols.
						for (j=0;x<width;j++) 
						{
							// Past the end of the array the color is not updated; the check before
							// SetPixel keeps such pixels from being drawn.
							if (bitIndex+j < ba.Count) 
							{
								color = (ba[bitIndex+j])?(colOne):(colZero);

								if ((searchResArray != null) && (searchResArray.Count>0)) 
								{
									for (int ii=0;ii<searchResArray.Count;ii++) 
									{
										markResult = (SearchResult)searchResArray[ii];
										for (int jj=0;jj<markResult.positions.Length;jj++) 
										{
											// A bit inside any match span takes that result's
											// color, and later results win over earlier ones.
											// Positions are relative to the trim, hence the added
											// currTrimStart.
											if (((bitIndex + j) >= markResult.positions[jj]+currTrimStart) &&
												((bitIndex + j) < (markResult.positions[jj]+markResult.length+currTrimStart)))
											{
												color = markResult.color;
											}
										}
									}
								}								
							}

							for (int k=0;k<pixelSize;k++) 
							{
								for (int l=0;l<pixelSize;l++) // Extra bits
								{
									// Pixels for bits in the end trim or past the array are not
									// set, so they keep the new bitmap's transparent color.
									if (((x + l) < width) && ((y + k) < height) && (bitIndex + j < ba.Count-currTrimEnd)) 
									{
										bm.SetPixel(x + l, y + k, color);
									}
								}
							}

							x++;
							x += (pixelSize-1);
						}

						// The next pixel row starts cols bits later with the same horizontal
						// offset.
						bitIndex += cols;
						y += pixelSize;
					}

					pictureBox1.Image = bm;
				}
				else 
				{
					pictureBox1.Image = null;
				}
			}
			else if (!graphicModeEnabled) 
			{
				pictureBox1.Image = drawDisabledImage();
			}

			// The image that a branch above replaced is no longer shown, so it is released.
			if ((oldImage != null) && (oldImage != pictureBox1.Image))
				oldImage.Dispose();
		}

		/// <summary>
		/// Builds a fixed 200×20 image pixel by pixel from red and black strokes at set
		/// coordinates. draw() shows it in place of the bit image when graphic mode is off.
		/// </summary>
		private System.Drawing.Bitmap drawDisabledImage() 
		{
			Bitmap ms = new Bitmap(200,20);
			ms.SetPixel(2,9,Color.Red);		ms.SetPixel(19,9,Color.Red);
			ms.SetPixel(2,10,Color.Red);	ms.SetPixel(19,10,Color.Red);
			ms.SetPixel(2,11,Color.Red);	ms.SetPixel(19,11,Color.Red);
			ms.SetPixel(2,12,Color.Red);	ms.SetPixel(19,12,Color.Red);
			ms.SetPixel(2,13,Color.Red);	ms.SetPixel(19,13,Color.Red);
			ms.SetPixel(3,7,Color.Red);		ms.SetPixel(18,7,Color.Red);
			ms.SetPixel(3,8,Color.Red);		ms.SetPixel(18,8,Color.Red);
			ms.SetPixel(3,14,Color.Red);	ms.SetPixel(18,14,Color.Red);
			ms.SetPixel(3,15,Color.Red);	ms.SetPixel(18,15,Color.Red);
			ms.SetPixel(4,6,Color.Red);		ms.SetPixel(17,6,Color.Red);
			ms.SetPixel(4,16,Color.Red);	ms.SetPixel(17,16,Color.Red);
			ms.SetPixel(5,5,Color.Red);		ms.SetPixel(16,5,Color.Red);
			ms.SetPixel(5,17,Color.Red);	ms.SetPixel(16,17,Color.Red);
			ms.SetPixel(6,4,Color.Red);		ms.SetPixel(15,4,Color.Red);
			ms.SetPixel(6,18,Color.Red);	ms.SetPixel(15,18,Color.Red);
			ms.SetPixel(7,4,Color.Red);		ms.SetPixel(14,4,Color.Red);
			ms.SetPixel(7,18,Color.Red);	ms.SetPixel(14,18,Color.Red);
			ms.SetPixel(8,3,Color.Red);		ms.SetPixel(13,3,Color.Red);
			ms.SetPixel(8,19,Color.Red);	ms.SetPixel(13,19,Color.Red);
			ms.SetPixel(9,3,Color.Red);		ms.SetPixel(12,3,Color.Red);
			ms.SetPixel(9,19,Color.Red);	ms.SetPixel(12,19,Color.Red);
			ms.SetPixel(10,3,Color.Red);	ms.SetPixel(11,3,Color.Red);
			ms.SetPixel(10,19,Color.Red);	ms.SetPixel(11,19,Color.Red);

			// Diagonal stroke through the circle
			ms.SetPixel(15,6,Color.Red);
			ms.SetPixel(14,7,Color.Red);
			ms.SetPixel(13,8,Color.Red);
			ms.SetPixel(12,9,Color.Red);
			ms.SetPixel(11,10,Color.Red);
			ms.SetPixel(10,11,Color.Red);
			ms.SetPixel(9,12,Color.Red);
			ms.SetPixel(8,13,Color.Red);
			ms.SetPixel(7,14,Color.Red);
			ms.SetPixel(6,15,Color.Red);
			ms.SetPixel(5,16,Color.Red);

			for (int i=26;i<33;i++) 
				ms.SetPixel(i, 5, Color.Black);

			for (int i=26;i<33;i++) 
				ms.SetPixel(i, 16, Color.Black);

			for (int i=29;i<33;i++) 
				ms.SetPixel(i, 11, Color.Black);

			for (int i=5;i<17;i++) 
				ms.SetPixel(26, i, Color.Black);
			
			for (int i=11;i<17;i++) 
				ms.SetPixel(32, i, Color.Black);

			for (int i=35;i<40;i++) 
				ms.SetPixel(i, 9, Color.Black);

			for (int i=35;i<40;i++) 
				ms.SetPixel(i, 12, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(35, i, Color.Black);

			for (int i=9;i<13;i++) 
				ms.SetPixel(39, i, Color.Black);

			ms.SetPixel(37, 13, Color.Black);
			ms.SetPixel(38, 14, Color.Black);
			ms.SetPixel(39, 15, Color.Black);
			ms.SetPixel(39, 16, Color.Black);

			for (int i=42;i<47;i++) 
				ms.SetPixel(i, 9, Color.Black);

			for (int i=42;i<47;i++) 
				ms.SetPixel(i, 12, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(42, i, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(46, i, Color.Black);

			for (int i=49;i<54;i++) 
				ms.SetPixel(i, 9, Color.Black);

			for (int i=49;i<54;i++) 
				ms.SetPixel(i, 12, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(49, i, Color.Black);

			for (int i=9;i<13;i++) 
				ms.SetPixel(53, i, Color.Black);

			for (int i=56;i<61;i++) 
				ms.SetPixel(i, 12, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(56, i, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(60, i, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(63, i, Color.Black);

			for (int i=66;i<71;i++) 
				ms.SetPixel(i, 9, Color.Black);

			for (int i=66;i<71;i++) 
				ms.SetPixel(i, 16, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(66, i, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(77, i, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(81, i, Color.Black);

			ms.SetPixel(78, 10, Color.Black);
			ms.SetPixel(80, 10, Color.Black);
			ms.SetPixel(79, 11, Color.Black);
			
			for (int i=84;i<89;i++) 
				ms.SetPixel(i, 9, Color.Black);

			for (int i=84;i<89;i++) 
				ms.SetPixel(i, 16, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(84, i, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(88, i, Color.Black);

			for (int i=91;i<94;i++) 
				ms.SetPixel(i, 9, Color.Black);

			for (int i=91;i<94;i++) 
				ms.SetPixel(i, 16, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(91, i, Color.Black);

			for (int i=11;i<15;i++) 
				ms.SetPixel(95, i, Color.Black);

			ms.SetPixel(94, 10, Color.Black);
			ms.SetPixel(94, 15, Color.Black);
			
			for (int i=98;i<103;i++) 
				ms.SetPixel(i, 9, Color.Black);

			for (int i=98;i<103;i++) 
				ms.SetPixel(i, 12, Color.Black);

			for (int i=98;i<103;i++) 
				ms.SetPixel(i, 16, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(98, i, Color.Black);

			for (int i=109;i<112;i++) 
				ms.SetPixel(i, 9, Color.Black);

			for (int i=109;i<112;i++) 
				ms.SetPixel(i, 16, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(109, i, Color.Black);

			for (int i=11;i<15;i++) 
				ms.SetPixel(113, i, Color.Black);

			ms.SetPixel(112, 10, Color.Black);
			ms.SetPixel(112, 15, Color.Black);
			
			for (int i=9;i<17;i++) 
				ms.SetPixel(116, i, Color.Black);

			for (int i=119;i<124;i++) 
				ms.SetPixel(i, 9, Color.Black);

			for (int i=119;i<124;i++) 
				ms.SetPixel(i, 12, Color.Black);

			for (int i=119;i<124;i++) 
				ms.SetPixel(i, 16, Color.Black);

			for (int i=9;i<12;i++) 
				ms.SetPixel(119, i, Color.Black);
			
			for (int i=12;i<17;i++) 
				ms.SetPixel(123, i, Color.Black);

			for (int i=126;i<131;i++) 
				ms.SetPixel(i, 9, Color.Black);

			for (int i=126;i<131;i++) 
				ms.SetPixel(i, 12, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(126, i, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(130, i, Color.Black);

			for (int i=133;i<137;i++) 
				ms.SetPixel(i, 9, Color.Black);

			for (int i=133;i<137;i++) 
				ms.SetPixel(i, 12, Color.Black);

			for (int i=133;i<137;i++) 
				ms.SetPixel(i, 16, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(133, i, Color.Black);

			for (int i=10;i<12;i++) 
				ms.SetPixel(137, i, Color.Black);

			for (int i=13;i<16;i++) 
				ms.SetPixel(137, i, Color.Black);
			
			for (int i=140;i<145;i++) 
				ms.SetPixel(i, 16, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(140, i, Color.Black);
			
			for (int i=147;i<152;i++) 
				ms.SetPixel(i, 9, Color.Black);

			for (int i=147;i<152;i++) 
				ms.SetPixel(i, 12, Color.Black);

			for (int i=147;i<152;i++) 
				ms.SetPixel(i, 16, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(147, i, Color.Black);

			for (int i=154;i<157;i++) 
				ms.SetPixel(i, 9, Color.Black);

			for (int i=154;i<157;i++) 
				ms.SetPixel(i, 16, Color.Black);

			for (int i=9;i<17;i++) 
				ms.SetPixel(154, i, Color.Black);
			
			for (int i=11;i<15;i++) 
				ms.SetPixel(158, i, Color.Black);

			ms.SetPixel(157, 10, Color.Black);
			ms.SetPixel(157, 15, Color.Black);
			return ms;
		}

		/// <summary>
		/// Mirrors a byte's bit order, moving bit 0 to bit 7 and so on. For example, 0x01 becomes
		/// 0x80 and 0x0E becomes 0x70. openFile uses it so that BitArray index 0 holds each byte's
		/// top bit.
		/// </summary>
		private byte reverseByte(byte b) 
		{
			byte rb = 0;

			if ((b & 1) == 1) 
			{
				rb |= 128;
			}

			if ((b & 2) == 2) 
			{
				rb |= 64;
			}

			if ((b & 4) == 4) 
			{
				rb |= 32;
			}

			if ((b & 8) == 8) 
			{
				rb |= 16;
			}

			if ((b & 16) == 16) 
			{
				rb |= 8;
			}

			if ((b & 32) == 32) 
			{
				rb |= 4;
			}

			if ((b & 64) == 64) 
			{
				rb |= 2;
			}

			if ((b & 128) == 128) 
			{
				rb |= 1;
			}

			return rb;
		}

		/// <summary>
		/// Adds the chosen file to recent and then opens it. A file already in the list keeps its
		/// place there.
		/// </summary>
		private void mnuFileOpen_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog1.ShowDialog(this)==DialogResult.OK) 
			{
				// Recent files
				bool doAdd = true;
				string recFile;
				// Entries are compared with the dialog's path as exact strings, and new entries
				// are stored as FileInfo full paths.
				for (int i=0;i<recent.Count;i++) 
				{
					recFile = (string)recent[i];
					if (recFile == openFileDialog1.FileName) 
					{
						doAdd = false;
						break;
					}
				}

				if (doAdd) 
				{
					recent.Insert(0, new FileInfo(openFileDialog1.FileName).FullName);
					// Removes entries from the back until five remain.
					for (int i=recent.Count-1;i>=5;i--) 
					{
						recent.RemoveAt(i);
					}

					fixRecent();
				}
				// End recent files

				openFile(openFileDialog1.FileName);
			}
		}

		/// <summary>
		/// Loads the whole file, converts it to bits, resets trims, scroll positions and search
		/// results, redraws all three views, and enables the commands that need data. If reading
		/// fails, the previous data and views stay as they were.
		/// </summary>
		private void openFile(string fileName) 
		{
			// Results are cleared first, because their positions refer to the previous data.
			searchResArray.Clear();
			tbClearSearchRes.Enabled = false;
			Application.DoEvents();

			sbStatus.Text = "Reading file...";

			FileStream fs = null;
			byte[] array = null;
			try 
			{
				// The whole file is read into memory in a single Read call.
				fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				array = new byte[fs.Length];
				fs.Read(array, 0, (int)fs.Length);
			} 
			catch (Exception) 
			{
				MessageBox.Show(this, "Failed to read file", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
				sbStatus.Text = "Idle";
				return;
			}
			finally
			{
				if (fs!=null)
					fs.Close();
			}

			// Reversing each byte before building the BitArray turns its low-bit-first order into
			// most-significant-bit-first.
			for (int i=0;i<array.Length;i++) 
			{
				array[i] = reverseByte(array[i]);
			}

			// Eight bits per byte, so a file of n bytes gives 8n bits.
			ba = new BitArray(array);

			// Both trims restart at 0, and each spinner's maximum becomes the full bit count.
			numTrimStart.Value = new Decimal(0);
			numTrimEnd.Value = new Decimal(0);
			filesize = ba.Length;
			numTrimStart.Maximum = filesize;
			numTrimEnd.Maximum = filesize;

			int cols = (int)numBitsPerRow.Value;
			currTrimStart = (int)numTrimStart.Value;
			currTrimEnd = (int)numTrimEnd.Value;
			currMaxDescrLen = 0;

			// Finds the largest multiple of cols below the bit count, the last row's start
			// address, and keeps its digit count. For example, 1000 bits at 100 per row gives 900,
			// so 3 digits. This matches the padding fixLen produces.
			for (int i=ba.Count;i>cols;i-=cols) 
			{
				currMaxDescrLen+=cols;
			}
		
			currMaxDescrLen = currMaxDescrLen.ToString().Length;

			this.cols = cols;

			sbStatus.Text = "Displaying file...";

			// Scroll positions are reset before drawing so that every view starts at the top.
			hScroll.Value = 0;
			vScroll.Value = 0;
			pictureBox1.Image = null;
			initGraphic();
			draw();

			// Text mode
			vScrollText.Value = 0;
			richTextBox1.Clear();
			initText();
			drawText();

			// Hex mode
			vScrollHex.Value = 0;
			richTextBox2.Clear();
			initHex();
			drawHex();

			sbStatus.Text = "Idle";

			// FileStream.Name still returns the path after Close, so the closed stream gives the
			// title.
			this.Text = "WinBit - " + fs.Name;

			tbClose.Enabled = true;
			tbSearch.Enabled = true;
			tbFindPattern.Enabled = true;
			btnRedraw.Enabled = true;
			mnuFileRedraw.Enabled = true;
			mnuTransform.Enabled = true;
			mnuFileSaveAs.Enabled = true;
			tbSave.Enabled = true;
		}

		/// <summary>
		/// Central redraw, also wired to File &gt; Redraw and Edit &gt; Clear results, and called
		/// through PerformClick after every transform and after editing or deleting bits. It
		/// rereads bits per row and trims from the spinners, recomputes the address width, and
		/// redraws all three views.
		/// </summary>
		private void btnRedraw_Click(object sender, System.EventArgs e)
		{
			if (ba==null) 
			{
				MessageBox.Show(this, "Nothing to redraw", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Clearing results here is what makes "Clear results" work, but it also means any
			// Redraw drops search marks.
			searchResArray.Clear();
			tbClearSearchRes.Enabled = false;

			int cols = (int)numBitsPerRow.Value;
			currTrimStart = (int)numTrimStart.Value;
			currTrimEnd = (int)numTrimEnd.Value;
			this.cols = cols;
			currMaxDescrLen = 0;

			// Unlike openFile, the address width is counted from the bits before the end trim.
			for (int i=ba.Count-currTrimEnd;i>cols;i-=cols) 
			{
				currMaxDescrLen+=cols;
			}
		
			currMaxDescrLen = currMaxDescrLen.ToString().Length;
			sbStatus.Text = "Displaying file...";

			initGraphic();
			draw();
			initText();
			drawText();
			initHex();
			drawHex();
			sbStatus.Text = "Idle";
		}

		/// <summary>
		/// Settings are saved on every close. An exception from writing them is not caught here.
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			saveSettings();
		}

		/// <summary>
		/// Applies Config.xml from the program's base directory. Any exception, for example from
		/// Config.DeSerializer or a control rejecting a value, goes to Form1_Load, which then uses
		/// defaults.
		/// </summary>
		private void readSettings() 
		{
			string path = System.Threading.Thread.GetDomain().BaseDirectory;
			string file = path + "\\Config.xml";

			Config cfg = Config.DeSerializer(file);
			showAscii = cfg.showAscii;
			adrBit = cfg.adrBit;
			adrByteDec = cfg.adrByteDec;
			adrByteHex = cfg.adrByteHex;
			rxval = cfg.rxval;
			if (rxval < 2)
				rxval = 2;

			patternArrayList = cfg.patternArrayList;
			str0 = cfg.str0;
			str1 = cfg.str1;
			// NumericUpDown throws when the value is outside its 3 to 3500 range, which ends the
			// load.
			numBitsPerRow.Value = cfg.bitsPerRow;

			Font f = new Font(cfg.fontName, cfg.fontSize, cfg.fontStyle, cfg.fontUnit,cfg.GdiCharSet);
			
			richTextBox1.Font = f;
			richTextBox1.BackColor = Color.FromArgb(cfg.back);
			richTextBox1.ForeColor = Color.FromArgb(cfg.fore);

			// A stored 0 falls back to the default color, black for ones and white for zeros.
			if (cfg.pixOne == 0)
				colOne = Color.Black;
			else
				colOne = Color.FromArgb(cfg.pixOne);

			if (cfg.pixZero == 0)
				colZero = Color.White;
			else
				colZero = Color.FromArgb(cfg.pixZero);

			pixelSize = cfg.pixSize;
			reverseRemainder = cfg.reverseRemainder;
			textModeEnabled = cfg.textModeEnabled;
			graphicModeEnabled = cfg.graphicModeEnabled;
			hexModeEnabled = cfg.hexModeEnabled;

			if (pixelSize == 0)
				pixelSize = 1;

			int idx = 0;

			// The tab is found by its caption; an unknown caption leaves the first tab selected.
			for (int i=0;i<tabControl1.TabPages.Count;i++) 
			{
				if (tabControl1.TabPages[i].Text == cfg.selTab) 
				{
					idx = i;
					break;
				}
			}

			tabControl1.SelectedTab = tabControl1.TabPages[idx];

			richTextBox2.BackColor = Color.FromArgb(cfg.hexback);
			richTextBox2.ForeColor = Color.FromArgb(cfg.hextext);

			// May be null when the config has no list; fixRecent then replaces it with an empty
			// one.
			recent = cfg.recent;

			this.Height = cfg.height;
			this.Width = cfg.width;
			this.Left = cfg.left;
			this.Top = cfg.top;
			this.WindowState = cfg.winState;
		}

		/// <summary>
		/// Copies preferences, font, colors, the selected tab, recent files and window geometry
		/// into a Config and writes it beside the program.
		/// </summary>
		private void saveSettings() 
		{
			string path = System.Threading.Thread.GetDomain().BaseDirectory;
			string file = path + "\\Config.xml";

			Config cfg = new Config();

			cfg.showAscii = showAscii;
			cfg.adrBit = adrBit;
			cfg.adrByteDec = adrByteDec;
			cfg.adrByteHex = adrByteHex;
			cfg.rxval = rxval;
			cfg.patternArrayList = patternArrayList;
			cfg.str0 = str0;
			cfg.str1 = str1;
			cfg.bitsPerRow = (int)numBitsPerRow.Value;
			cfg.fontName = richTextBox1.Font.Name;
			cfg.fontSize = richTextBox1.Font.Size;
			cfg.fontStyle = richTextBox1.Font.Style;
			cfg.fontUnit = richTextBox1.Font.Unit;
			cfg.GdiCharSet = richTextBox1.Font.GdiCharSet;
			cfg.back = richTextBox1.BackColor.ToArgb();
			cfg.fore = richTextBox1.ForeColor.ToArgb();

			cfg.pixOne = colOne.ToArgb();
			cfg.pixZero = colZero.ToArgb();
			cfg.pixSize = pixelSize;
			cfg.reverseRemainder = reverseRemainder;
			cfg.textModeEnabled = textModeEnabled;
			cfg.graphicModeEnabled = graphicModeEnabled;
			cfg.hexModeEnabled = hexModeEnabled;

			cfg.selTab = tabControl1.SelectedTab.Text;

			cfg.recent = recent;

			cfg.hexback = richTextBox2.BackColor.ToArgb();
			cfg.hextext = richTextBox2.ForeColor.ToArgb();

			cfg.winState = this.WindowState;
			// A maximized or minimized window stores a default 576×436 size at the origin instead
			// of its current bounds.
			if ((cfg.winState == FormWindowState.Maximized) || (cfg.winState == FormWindowState.Minimized)) 
			{
				cfg.height = 436;
				cfg.width = 576;
				cfg.top = 0;
				cfg.left = 0;
			}
			else 
			{
				cfg.height = this.Height;
				cfg.width = this.Width;
				cfg.top = this.Top;
				cfg.left = this.Left;
			}

			cfg.Serializer(file);
		}

		/// <summary>
		/// Passes the current array, which is null when no file is open.
		/// </summary>
		private void mnuViewStats_Click(object sender, System.EventArgs e)
		{
			Stats s = new Stats(ba);
			s.ShowDialog();
		}

		/// <summary>
		/// Only sets the flag; the running search loop notices it on its next position.
		/// </summary>
		private void mnuFileStop_Click(object sender, System.EventArgs e)
		{
			abortSearch = true;
		}

		private void dotNetToolbar1_ButtonClick(object sender, DotNetWidgets.DotNetToolbarItemClickEventArgs e)
		{
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			richTextBox1.ReadOnly = false;
			richTextBox1.Select(0,10);
			richTextBox1.SelectionColor = Color.Red;
			richTextBox1.ReadOnly = true;
		}

		/// <summary>
		/// Searches the untrimmed bits for one '0'/'1' pattern from SearchForm, then optionally
		/// marks the matches in the views and reports their count. Matches do not overlap, and Stop
		/// can cancel the search between positions.
		/// </summary>
		private void mnuEditSearch_Click(object sender, System.EventArgs e)
		{
			if (ba == null) 
			{
				MessageBox.Show(this, "No file loaded", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			SearchForm f = new SearchForm(textModeEnabled, patternArrayList);
			if (f.ShowDialog(this)==DialogResult.OK) 
			{
				abortSearch = false;
				tbStop.Enabled = true;

				sbStatus.Text = "Searching...";
				ArrayList positions = new ArrayList();
				Application.DoEvents();
				int foundCount = 0;

				// Each character becomes one bit: '1' is set and any other character is clear.
				BitArray searchBA = new BitArray(f.pattern.Length);
				for (int i=0;i<f.pattern.Length;i++) 
				{
					if (f.pattern[i] == '1')
						searchBA.Set(i, true);
					else
						searchBA.Set(i, false);
				}

				bool b = true;
				uint currProgress = 0;
				uint prevProgress = 0;
				// Start positions run from the start trim to the last place where the whole
				// pattern fits before the end trim. For example, 1000 bits and an 8-bit pattern
				// with no trims give 0 to 992.
				for (int i=currTrimStart;i<(ba.Count - searchBA.Count + 1)-currTrimEnd;i++) 
				{
					// Pumping messages at each position keeps the window responsive and lets the
					// Stop click set abortSearch.
					Application.DoEvents();
					if (abortSearch) 
					{
						abortSearch = false;
						tbStop.Enabled = false;
						sbStatus.Text = "Search aborted";
						return;
					}

					b = true;
					for (int j=0;j<searchBA.Count;j++) 
					{
						if (ba[i+j] != searchBA[j]) 
						{
							b = false;
							break;
						}
					}

					if (b) 
					{
						// Positions are stored relative to the start trim; the views add
						// currTrimStart back.
						positions.Add(i-currTrimStart);
						foundCount++;
						// Jumps to just past the match, so matches never overlap; "11" in "1111"
						// is found at 0 and 2 only.
						i+=searchBA.Count-1;
					}

					// Progress is computed in long, so large files do not overflow, and changes the
					// status text only when the whole percentage changes, which limits status bar
					// updates.
					currProgress = (uint)(100L*i / (ba.Count-currTrimEnd));
					if (currProgress != prevProgress) 
					{
						prevProgress = currProgress;
						sbStatus.Text = "Searching... (" + currProgress.ToString() + "% done)";
					}
				}

				tbStop.Enabled = false;

				if (f.showPositions) 
				{
					// In the demo build only one result set is kept, so any earlier one is
					// removed.
					if (Version.version().Equals("demo"))
						if (searchResArray.Count > 0) 
						{
							MessageBox.Show(this, "Since this is the demo version of WinBit the results from the previous query will no longer be visible.\n\nThe licensed version can display multiple search results and can be purchased at:\nwww.vendor.example", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							searchResArray.Clear();
						}

					sbStatus.Text = "Displaying search results";
					Application.DoEvents();

					int[] positionsArray = new int[positions.Count];
					for (int i=0;i<positions.Count;i++) 
					{
						positionsArray[i] = (int)positions[i];
					}

					// Stores pattern length, mark color, positions and pattern text; draw and
					// drawText read all four.
					searchResArray.Add(new SearchResult(searchBA.Count, f.markColor, positionsArray, f.pattern));
					// The graphic view is redrawn first, then focus leaves the text box before the
					// text view is rebuilt and marked.
					draw();
					btnRedraw.Focus();
					drawText();
					tbClearSearchRes.Enabled = true;
				}	

				sbStatus.Text = "Idle";
				tbStop.Enabled = false;

				if (f.showNbOccurences) 
				{
					if (foundCount>0) 
						MessageBox.Show(this, foundCount.ToString() + " occurrences found", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Information);
					else
						MessageBox.Show(this, "No occurrences found", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		private void mnuFileExit_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Keeps the two trims within the file: with 800 bits and a start trim of 100, the end
		/// trim's maximum becomes 700.
		/// </summary>
		private void numTrimStart_ValueChanged(object sender, System.EventArgs e)
		{
			numTrimEnd.Maximum = filesize - (int)numTrimStart.Value;
		}

		/// <summary>
		/// Mirror of the handler above: the start trim's maximum is what the end trim leaves.
		/// </summary>
		private void numTrimEnd_ValueChanged(object sender, System.EventArgs e)
		{
			numTrimStart.Maximum = filesize - (int)numTrimEnd.Value;
		}

		/// <summary>
		/// Applies everything the preferences dialog returns when it closes with OK. Nothing is
		/// redrawn here, so the changes appear at the next draw of each view.
		/// </summary>
		private void mnuEditPrefs_Click(object sender, System.EventArgs e)
		{			
			PrefsForm p = new PrefsForm(str0, str1, richTextBox1.BackColor, richTextBox1.ForeColor, pixelSize, colOne, colZero, reverseRemainder, 
										textModeEnabled, graphicModeEnabled, hexModeEnabled, richTextBox2.ForeColor, richTextBox2.BackColor,
										adrBit, adrByteDec, adrByteHex, showAscii);
			if (p.ShowDialog(this) == DialogResult.OK) 
			{
				showAscii = p.showAscii;
				str0 = p.str0;
				str1 = p.str1;
				richTextBox1.ForeColor = p.fore;
				richTextBox1.BackColor = p.back;
				richTextBox2.ForeColor = p.hexText;
				richTextBox2.BackColor = p.hexBack;
				pixelSize = p.pixelSize;
				colOne = p.colOne;
				colZero = p.colZero;
				reverseRemainder = p.reverseRemainder;
				textModeEnabled = p.textModeEnabled;
				graphicModeEnabled = p.graphicModeEnabled;
				hexModeEnabled = p.hexModeEnabled;
				adrBit = p.adrBit;
				adrByteDec = p.adrByteDec;
				adrByteHex = p.adrByteHex;
			}			
		}

		private void mnuEditFont_Click(object sender, System.EventArgs e)
		{
			try 
			{
				fontDialog1.Font = richTextBox1.Font;
				if (fontDialog1.ShowDialog() == DialogResult.OK) 
				{
					richTextBox1.Font = fontDialog1.Font;
					// Both text views share one font. drawText makes a new underline font when it
					// sees the change.
					richTextBox2.Font = fontDialog1.Font;
				}
			} 
			catch (ArgumentException) 
			{
				MessageBox.Show(this, "Not a valid font", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The dialog gets the same list object that the pattern count and settings use.
		/// </summary>
		private void mnuEditBitpatterns_Click(object sender, System.EventArgs e)
		{
			BitPatternsForm b = new BitPatternsForm(patternArrayList);
			b.ShowDialog(this);
		}

		/// <summary>
		/// Counts non-overlapping occurrences of every saved bit pattern in the untrimmed bits and
		/// lists the patterns that were found, each with its count. Stop cancels the whole run, and
		/// then no summary is shown.
		/// </summary>
		private void mnuEditSearchBP_Click(object sender, System.EventArgs e)
		{
			if (ba == null) 
			{
				MessageBox.Show(this, "No file loaded", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (patternArrayList.Count == 0) 
			{
				MessageBox.Show(this, "No bit patterns to search for", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			abortSearch = false;
			tbStop.Enabled = true;

			sbStatus.Text = "Searching...";
			ArrayList positions = new ArrayList();
			Application.DoEvents();

			string result = "";
			BitPattern bp = null;
			for (int ii=0;ii<patternArrayList.Count;ii++) 
			{
				// The position list is reused for each pattern, so it is emptied first.
				positions.Clear();
				bp = (BitPattern)patternArrayList[ii];
				int foundCount = 0;
				BitArray searchBA = new BitArray(bp.pattern.Length);
				for (int i=0;i<bp.pattern.Length;i++) 
				{
					if (bp.pattern[i] == '1')
						searchBA.Set(i, true);
					else
						searchBA.Set(i, false);
				}

				bool b = true;
				for (int i=currTrimStart;i<(ba.Count - searchBA.Count + 1)-currTrimEnd;i++) 
				{
					Application.DoEvents();
					if (abortSearch) 
					{
						abortSearch = false;
						tbStop.Enabled = false;
						sbStatus.Text = "Search aborted";
						return;
					}

					b = true;
					for (int j=0;j<searchBA.Count;j++) 
					{
						if (ba[i+j] != searchBA[j]) 
						{
							b = false;
							break;
						}
					}

					if (b) 
					{
						positions.Add(i-currTrimStart);
						foundCount++;
						i+=searchBA.Count-1;
					}
				}

				// Patterns without matches are left out of the summary.
				if (positions.Count > 0) 
					result += bp.name + " [" + positions.Count.ToString() + "]\n";
			}

			sbStatus.Text = "Idle";
			tbStop.Enabled = false;

			if (result.Length>0) 
				MessageBox.Show(this, "The following bit patterns were found\n(with number of occurrences in brackets):\n\n" + result, "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Information);
			else
				MessageBox.Show(this, "No occurrences found", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void mnuHelpAbout_Click(object sender, System.EventArgs e)
		{
			AboutForm af = new AboutForm();
			af.ShowDialog(this);
		}

		private void mnuHelpDisclaimer_Click(object sender, System.EventArgs e)
		{
			Disclaimer d = new Disclaimer();
			d.ShowDialog(this);
		}

		private void panel1_Paint_1(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		/// <summary>
		/// Opens Help.chm from the program's base directory, or warns if that file is missing.
		/// </summary>
		private void mnuHelpHelp_Click(object sender, System.EventArgs e)
		{
			string path = System.Threading.Thread.GetDomain().BaseDirectory;
			string file = path + "\\Help.chm";

			if (System.IO.File.Exists(file)) 
			{
				System.Windows.Forms.Help.ShowHelp(this, file);
			}
			else 
			{
				MessageBox.Show(this, "Help not found!\n\nTry to reinstall WinBit or contact\nExample Vendor for more help.", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Releases the data and empties every view, then disables the commands that need a file.
		/// Search results and trim fields are left alone; openFile resets them on the next load.
		/// </summary>
		private void mnuFileClose_Click(object sender, System.EventArgs e)
		{
			ba = null;
			filesize = 0;
			richTextBox1.Clear();
			richTextBox2.Clear();
			pictureBox1.Image = null;
			hScroll.Value = 0;
			vScroll.Value = 0;
			vScrollText.Value = 0;
			vScrollHex.Value = 0;
			tbClose.Enabled = false;
			tbSearch.Enabled = false;
			tbFindPattern.Enabled = false;
			mnuTransform.Enabled = false;
			btnRedraw.Enabled = false;
			mnuFileRedraw.Enabled = false;
			mnuFileSaveAs.Enabled = false;
			tbSave.Enabled = false;
			this.Text = "WinBit";
			sbBits.Text = "Bits: ";
		}

		/// <summary>
		/// Shared by both graphic scroll bars. It redraws only when either value differs from the
		/// last drawn one.
		/// </summary>
		private void vScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			if ((vScroll.Value != graphScrollPosV) || (hScroll.Value != graphScrollPosH) ) 
			{
				if (ba!=null) 
				{
					int rows = ba.Count/cols +1;
					// Once scrolled back to 0 while the content fits, a bar is disabled again, as
					// in initGraphic.
					if ((cols * pixelSize  < pictureBox1.Width) && (hScroll.Value==0)) 
						hScroll.Enabled = false;

					if ((rows*pixelSize < pictureBox1.Height) && (vScroll.Value==0)) 
						vScroll.Enabled = false;
					
					draw();
				}
				// Both positions are recorded even without data, so an unchanged value does not
				// trigger a redraw later.
				graphScrollPosV = vScroll.Value;
				graphScrollPosH = hScroll.Value;
			}
		}

		/// <summary>
		/// Only the graphic view depends on the box size in pixels, so only it is recomputed; the
		/// text views keep their rows until they are next drawn.
		/// </summary>
		private void Form1_SizeChanged(object sender, System.EventArgs e)
		{
			initGraphic();
			draw();
		}

		/// <summary>
		/// Redraws only the view being shown. Pages are found by caption, so these strings must
		/// match the tab texts; any other page counts as hex.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (tabControl1.TabPages[tabControl1.SelectedIndex].Text == "Graphic mode") 
			{
				initGraphic();
				draw();
			}
			else if (tabControl1.TabPages[tabControl1.SelectedIndex].Text == "Text mode") 
			{
				initText();
				drawText();
			}
			else 
			{
				initHex();
				drawHex();
			}
		}

		private void mnuFile_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Menu items copy the enabled state of the toolbar button or Redraw button that openFile
		/// and mnuFileClose_Click keep up to date.
		/// </summary>
		private void mnuFile_Popup(object sender, System.EventArgs e)
		{
			mnuFileClose.Enabled = tbClose.Enabled;
			mnuFileRedraw.Enabled = btnRedraw.Enabled;
		}

		/// <summary>
		/// Insert, Edit, Delete and Find HEX follow the search button, which is enabled exactly
		/// while a file is loaded.
		/// </summary>
		private void mnuEdit_Popup(object sender, System.EventArgs e)
		{
			mnuEditSearch.Enabled = tbSearch.Enabled;
			mnuEditFindHex.Enabled = mnuEditSearch.Enabled;
			mnuEditInsert.Enabled = mnuEditSearch.Enabled;
			mnuEditDelete.Enabled = mnuEditSearch.Enabled;
			mnuEditEdit.Enabled = mnuEditSearch.Enabled;
			mnuEditSearchBP.Enabled = tbFindPattern.Enabled;
			mnuEditClear.Enabled = tbClearSearchRes.Enabled;
		}

		/// <summary>
		/// Reverses the bit order inside each 8-bit group from the start trim up to the end trim;
		/// for example, 10000000 becomes 00000001. The trimmed ends are copied unchanged, and the
		/// result replaces ba before a full redraw.
		/// </summary>
		private void mnuTransformR8_Click(object sender, System.EventArgs e)
		{
			sbStatus.Text = "Performing transformation...";
			Application.DoEvents();

			BitArray ba2 = new BitArray(ba.Count);

			// Bits before the start trim are copied as they are.
			for (int i=0;i<currTrimStart;i++) 
			{
				ba2.Set(i, ba[i]);
			}

			// Groups are counted from the start trim, not from bit 0, so a trim of 3 moves every
			// group boundary by 3.
			for (int i=currTrimStart;i<ba.Count-currTrimEnd;i+=8) 
			{
				if ((i+7) < (ba.Count-currTrimEnd)) 
				{
					ba2.Set(i, ba[i+7]);
					ba2.Set(i+1, ba[i+6]);
					ba2.Set(i+2, ba[i+5]);
					ba2.Set(i+3, ba[i+4]);

					ba2.Set(i+4, ba[i+3]);
					ba2.Set(i+5, ba[i+2]);
					ba2.Set(i+6, ba[i+1]);
					ba2.Set(i+7, ba[i]);
				}
				else 
				{
					// The last, short group. With 13 untrimmed bits, bits 8 to 12 are reversed as
					// a 5-bit group when reverseRemainder is set and copied otherwise.
					if (reverseRemainder) 
					{
						int remainder = (ba.Count - currTrimEnd) - i;

						for (int iii=0;iii<remainder;iii++) 
						{
							ba2.Set(i+iii, ba[i+remainder-iii-1]);
						}
					}
					else 
					{
						for (int iii=i;iii<(ba.Count-currTrimEnd);iii++) 
						{
							ba2.Set(iii, ba[iii]);
						}
					}
				}

			}

			// Bits in the end trim are copied unchanged.
			for (int i=ba.Count - currTrimEnd;i<ba.Count;i++) 
			{
				ba2.Set(i,ba[i]);
			}

			ba = ba2;
			// The redraw also clears search results, since their positions no longer match the
			// bits.
			btnRedraw.PerformClick();
		}

		/// <summary>
		/// Same as the 8-bit version with 16-bit groups; reverseX(16) gives the same result.
		/// </summary>
		private void mnuTransformR16_Click(object sender, System.EventArgs e)
		{
			sbStatus.Text = "Performing transformation...";
			Application.DoEvents();

			BitArray ba2 = new BitArray(ba.Count);
			for (int i=0;i<currTrimStart;i++) 
			{
				ba2.Set(i, ba[i]);
			}

			for (int i=currTrimStart;i<ba.Count-currTrimEnd;i+=16) 
			{
				if ((i+15) < (ba.Count-currTrimEnd)) 
				{
					ba2.Set(i, ba[i+15]);
					ba2.Set(i+1, ba[i+14]);
					ba2.Set(i+2, ba[i+13]);
					ba2.Set(i+3, ba[i+12]);

					ba2.Set(i+4, ba[i+11]);
					ba2.Set(i+5, ba[i+10]);
					ba2.Set(i+6, ba[i+9]);
					ba2.Set(i+7, ba[i+8]);

					ba2.Set(i+8, ba[i+7]);
					ba2.Set(i+9, ba[i+6]);
					ba2.Set(i+10, ba[i+5]);
					ba2.Set(i+11, ba[i+4]);

					ba2.Set(i+12, ba[i+3]);
					ba2.Set(i+13, ba[i+2]);
					ba2.Set(i+14, ba[i+1]);
					ba2.Set(i+15, ba[i]);
				}
				else 
				{
					if (reverseRemainder) 
					{
						int remainder = (ba.Count - currTrimEnd) - i;

						for (int iii=0;iii<remainder;iii++) 
						{
							ba2.Set(i+iii, ba[i+remainder-iii-1]);
						}
					}
					else 
					{
						for (int iii=i;iii<(ba.Count-currTrimEnd);iii++) 
						{
							ba2.Set(iii, ba[iii]);
						}
					}
				}

			}

			for (int i=ba.Count - currTrimEnd;i<ba.Count;i++) 
			{
				ba2.Set(i,ba[i]);
			}

			ba = ba2;
			btnRedraw.PerformClick();
		}

		/// <summary>
		/// Same as the 8-bit version with 32-bit groups; reverseX(32) gives the same result.
		/// </summary>
		private void mnuTransformR32_Click(object sender, System.EventArgs e)
		{
			sbStatus.Text = "Performing transformation...";
			Application.DoEvents();

			BitArray ba2 = new BitArray(ba.Count);
			for (int i=0;i<currTrimStart;i++) 
			{
				ba2.Set(i, ba[i]);
			}
			
			for (int i=currTrimStart;i<ba.Count-currTrimEnd;i+=32) 
			{
				if ((i+31) < (ba.Count-currTrimEnd)) 
				{
					ba2.Set(i, ba[i+31]);
					ba2.Set(i+1, ba[i+30]);
					ba2.Set(i+2, ba[i+29]);
					ba2.Set(i+3, ba[i+28]);

					ba2.Set(i+4, ba[i+27]);
					ba2.Set(i+5, ba[i+26]);
					ba2.Set(i+6, ba[i+25]);
					ba2.Set(i+7, ba[i+24]);

					ba2.Set(i+8, ba[i+23]);
					ba2.Set(i+9, ba[i+22]);
					ba2.Set(i+10, ba[i+21]);
					ba2.Set(i+11, ba[i+20]);

					ba2.Set(i+12, ba[i+19]);
					ba2.Set(i+13, ba[i+18]);
					ba2.Set(i+14, ba[i+17]);
					ba2.Set(i+15, ba[i+16]);

					ba2.Set(i+16, ba[i+15]);
					ba2.Set(i+17, ba[i+14]);
					ba2.Set(i+18, ba[i+13]);
					ba2.Set(i+19, ba[i+12]);

					ba2.Set(i+20, ba[i+11]);
					ba2.Set(i+21, ba[i+10]);
					ba2.Set(i+22, ba[i+9]);
					ba2.Set(i+23, ba[i+8]);

					ba2.Set(i+24, ba[i+7]);
					ba2.Set(i+25, ba[i+6]);
					ba2.Set(i+26, ba[i+5]);
					ba2.Set(i+27, ba[i+4]);

					ba2.Set(i+28, ba[i+3]);
					ba2.Set(i+29, ba[i+2]);
					ba2.Set(i+30, ba[i+1]);
					ba2.Set(i+31, ba[i]);
				}
				else 
				{
					if (reverseRemainder) 
					{
						int remainder = (ba.Count - currTrimEnd) - i;

						for (int iii=0;iii<remainder;iii++) 
						{
							ba2.Set(i+iii, ba[i+remainder-iii-1]);
						}
					}
					else 
					{
						for (int iii=i;iii<(ba.Count-currTrimEnd);iii++) 
						{
							ba2.Set(iii, ba[iii]);
						}
					}
				}

			}

			for (int i=ba.Count - currTrimEnd;i<ba.Count;i++) 
			{
				ba2.Set(i,ba[i]);
			}

			ba = ba2;
			btnRedraw.PerformClick();
		}

		/// <summary>
		/// Mirrors the whole untrimmed span. With 20 bits, start trim 2 and end trim 3, bit 2
		/// receives bit 16, and bit 16 receives bit 2.
		/// </summary>
		private void mnuTransformReverse_Click(object sender, System.EventArgs e)
		{
			sbStatus.Text = "Performing transformation...";
			Application.DoEvents();

			int count = ba.Count;
			BitArray ba2 = new BitArray(count);

			for (int i=0;i<currTrimStart;i++) 
			{
				ba2.Set(i, ba[i]);
			}

			for (int i=currTrimStart;i<count-currTrimEnd;i++) 
			{
				ba2.Set(i, ba[count-currTrimEnd-(i-currTrimStart)-1]);
			}

			for (int i=ba.Count - currTrimEnd;i<ba.Count;i++) 
			{
				ba2.Set(i,ba[i]);
			}

			ba = ba2;
			btnRedraw.PerformClick();
		}

		/// <summary>
		/// Swaps the two 8-bit halves of each 16-bit group, so AAAAAAAA BBBBBBBB becomes BBBBBBBB
		/// AAAAAAAA. A final group shorter than 16 bits is always copied unchanged, whatever
		/// reverseRemainder says.
		/// </summary>
		private void mnuTransformByteSwap_Click(object sender, System.EventArgs e)
		{
			sbStatus.Text = "Performing transformation...";
			Application.DoEvents();

			BitArray ba2 = new BitArray(ba.Count);
			for (int i=0;i<currTrimStart;i++) 
			{
				ba2.Set(i, ba[i]);
			}

			for (int i=currTrimStart;i<ba.Count-currTrimEnd;i+=16) 
			{
				if ((i+15) < (ba.Count-currTrimEnd)) 
				{
					ba2.Set(i, ba[i+8]);
					ba2.Set(i+1, ba[i+9]);
					ba2.Set(i+2, ba[i+10]);
					ba2.Set(i+3, ba[i+11]);

					ba2.Set(i+4, ba[i+12]);
					ba2.Set(i+5, ba[i+13]);
					ba2.Set(i+6, ba[i+14]);
					ba2.Set(i+7, ba[i+15]);

					ba2.Set(i+8, ba[i+0]);
					ba2.Set(i+9, ba[i+1]);
					ba2.Set(i+10, ba[i+2]);
					ba2.Set(i+11, ba[i+3]);

					ba2.Set(i+12, ba[i+4]);
					ba2.Set(i+13, ba[i+5]);
					ba2.Set(i+14, ba[i+6]);
					ba2.Set(i+15, ba[i+7]);
				}
				else 
				{
					for (int iii=i;iii<(ba.Count-currTrimEnd);iii++) 
					{
						ba2.Set(iii, ba[iii]);
					}
				}

			}

			for (int i=ba.Count - currTrimEnd;i<ba.Count;i++) 
			{
				ba2.Set(i,ba[i]);
			}

			ba = ba2;
			btnRedraw.PerformClick();
		}

		/// <summary>
		/// Redraws the text view only when the row position has changed.
		/// </summary>
		private void vScrollText_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			if (vScrollText.Value != textScrollPos) 
			{
				btnRedraw.Focus();
				drawText();
				textScrollPos = vScrollText.Value;
			}
		}

		/// <summary>
		/// Builds a line address: val left-padded with zeros to the digit count of the largest
		/// multiple of cols below count, then ": ". For example, val 5, count 1000 and cols 100
		/// give a maximum of 900, so "005: ". A value with more digits than that maximum gets no
		/// padding.
		/// </summary>
		private string fixLen(int val, int count, int cols) 
		{
			int max = 0;

			// Repeated subtraction takes count/cols steps on every call, and drawText calls this
			// once per line.
			while (count > cols) 
			{
				max += cols;
				count -= cols;
			}

			int zeros = max.ToString().Length - val.ToString().Length;
			string extra = "";
			while (zeros > 0)
			{
				extra += "0";
				zeros--;
			}

			return extra + val.ToString() + ": ";
		}

		/// <summary>
		/// Opens the file behind a Recent files item and moves its entry to the front of the list.
		/// </summary>
		private void recent_Click(object sender, System.EventArgs e)
		{
			int itemIndex = -1;

			for (int i=0;i<mnuFileRecent.MenuItems.Count;i++) 
			{
				if (sender.Equals(mnuFileRecent.MenuItems[i])) 
				{
					itemIndex = i;
					break;
				}
			}

			if (itemIndex == -1)
				return;

			// The item's position is used as the list index, which holds because fixRecent adds
			// items in list order.
			string fileName = (string)recent[itemIndex];
			if (itemIndex > 0) 
			{
				recent.RemoveAt(itemIndex);
				recent.Insert(0, fileName);
				fixRecent();
			}

			// A missing file is reported, and its entry stays in the list, now at the front.
			if (File.Exists(fileName)) 
				openFile(fileName);	
			else 
			{
				MessageBox.Show(this, "Could not find the file:\n" + fileName, "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void richTextBox1_VScroll(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Marking every key press handled keeps the view from being typed into.
		/// </summary>
		private void richTextBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true;
		}

		/// <summary>
		/// Up, Down, PageUp and PageDown are swallowed because the box holds only the visible rows;
		/// rows are moved with the separate scroll bar, which redraws the text.
		/// </summary>
		private void richTextBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ((e.KeyValue == (int)Keys.Up) || (e.KeyValue == (int)Keys.Down) || (e.KeyValue == (int)Keys.PageDown) || (e.KeyValue == (int)Keys.PageUp)) 
			{
				e.Handled = true;
			}
		}

		private void richTextBox1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			e.Handled = true;
		}

		/// <summary>
		/// Flips every bit between the trims in place, and then redraws.
		/// </summary>
		private void mnuTransformInvert_Click(object sender, System.EventArgs e)
		{
			sbStatus.Text = "Performing transformation...";
			Application.DoEvents();

			for (int i=currTrimStart;i<ba.Count-currTrimEnd;i++) 
			{
				ba.Set(i, !ba.Get(i));
			}

			btnRedraw.PerformClick();
		}

		/// <summary>
		/// Redraws the hex view only when its row position has changed.
		/// </summary>
		private void vScrollHex_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			if (vScrollHex.Value != hexScrollPos) 
			{
				btnRedraw.Focus();
				drawHex();
				hexScrollPos = vScrollHex.Value;
			}		
		}

		/// <summary>
		/// The chosen group size is kept in rxval, so the dialog offers it next time and it is
		/// saved with the settings.
		/// </summary>
		private void mnuTransformRx_Click(object sender, System.EventArgs e)
		{
			RxForm f = new RxForm(rxval);
			if (f.ShowDialog(this) == DialogResult.OK) 
			{
				rxval = f.bits;
				reverseX(rxval);
			}
		}

		/// <summary>
		/// Reverses the bit order within each group of bits, counted from the start trim, and
		/// leaves the trimmed ends unchanged. For example, with groups of 3, 110 becomes 011. A
		/// short final group is handled through reverseRemainder, as in the fixed-size versions.
		/// </summary>
		private void reverseX(int bits) 
		{
			sbStatus.Text = "Performing transformation...";
			Application.DoEvents();

			BitArray ba2 = new BitArray(ba.Count);
			for (int i=0;i<currTrimStart;i++) 
			{
				ba2.Set(i, ba[i]);
			}

			for (int i=currTrimStart;i<ba.Count-currTrimEnd;i+=bits) 
			{
				if ((i+bits-1) < (ba.Count-currTrimEnd)) 
				{
					for (int ii=0;ii<bits;ii++) 
					{
						// Bit ii of the group takes bit bits-1-ii, so the group's first and last
						// bits swap places.
						ba2.Set(i+ii, ba[i+bits-ii-1]);
					}
				}
				else 
				{
					if (reverseRemainder) 
					{
						int remainder = (ba.Count - currTrimEnd) - i;

						for (int iii=0;iii<remainder;iii++) 
						{
							ba2.Set(i+iii, ba[i+remainder-iii-1]);
						}
					}
					else 
					{
						for (int iii=i;iii<(ba.Count-currTrimEnd);iii++) 
						{
							ba2.Set(iii, ba[iii]);
						}
					}
				}

			}

			for (int i=ba.Count - currTrimEnd;i<ba.Count;i++) 
			{
				ba2.Set(i,ba[i]);
			}

			ba = ba2;
			btnRedraw.PerformClick();
		}

		/// <summary>
		/// Using the row width as the group size reverses each displayed row, because text rows
		/// also start at the start trim and are cols bits wide.
		/// </summary>
		private void mnuTransformRowReverse_Click(object sender, System.EventArgs e)
		{
			reverseX(cols);
		}

		/// <summary>
		/// Writes the untrimmed bits as bytes, most significant bit first, and drops any final bits
		/// that do not fill a whole byte. For an untransformed, untrimmed file this writes back the
		/// original bytes, because it undoes openFile's per-byte reversal.
		/// </summary>
		private void mnuFileSaveAs_Click(object sender, System.EventArgs e)
		{
			if (saveFileDialog1.ShowDialog(this) == DialogResult.OK) 
			{
				sbStatus.Text = "Saving file...";
				int lengthToSave = ba.Length-currTrimStart-currTrimEnd;
				// Rounds the length down to whole bytes: 997 bits become 992, which gives 124
				// bytes.
				while (Math.IEEERemainder(lengthToSave, 8) != 0) 
				{
					lengthToSave--;
				}

				int index = 0;
				byte b = 0;
				byte[] temp = new byte[lengthToSave/8];
				for (int i=currTrimStart;i<(lengthToSave+currTrimStart);i+=8) 
				{
					b = 0;
					if ((i+7) < (lengthToSave+currTrimStart)) 
					{
						if (ba[i]) 
							b |= 128;
						if (ba[i+1]) 
							b |= 64;
						if (ba[i+2]) 
							b |= 32;
						if (ba[i+3]) 
							b |= 16;

						if (ba[i+4]) 
							b |= 8;
						if (ba[i+5]) 
							b |= 4;
						if (ba[i+6]) 
							b |= 2;
						if (ba[i+7]) 
							b |= 1;
					}

					temp[index++] = b;
				}

				// Save it
				FileStream fs = null;
				try 
				{
					// FileMode.Create replaces an existing file of the same name.
					fs = new FileStream(saveFileDialog1.FileName, FileMode.Create, FileAccess.Write);
					fs.Write(temp, 0, temp.Length);
					fs.Flush();
				} 
				catch (Exception) 
				{
					MessageBox.Show(this, "Failed to save file", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					if (fs!=null)
						fs.Close();

					sbStatus.Text = "Idle";
				}
			}
		}

		/// <summary>
		/// Inserts the dialog's '0'/'1' string at insertPos and shifts the later bits up. filesize
		/// follows, but the trim limits and views stay as they are until the next Redraw.
		/// </summary>
		private void mnuEditInsert_Click(object sender, System.EventArgs e)
		{
			if (ba == null) 
			{
				MessageBox.Show(this, "No file loaded", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			InsertBitsForm f = new InsertBitsForm(ba.Length);
			if (f.ShowDialog(this) == DialogResult.OK) 
			{
				BitArray tmp = new BitArray(ba.Length + f.bits.Length);
				for (int i=0;i<f.insertPos;i++) 
				{
					tmp[i] = ba[i];
				}

				for (int i=0;i<f.bits.Length;i++) 
				{
					if (f.bits[i] == '1') 
						tmp[i+f.insertPos] = true;
					else 
						tmp[i+f.insertPos] = false;
				}

				// Old bits from insertPos on move up by the inserted length; with 10 bits and "11"
				// inserted at 3, old bits 3 to 9 land at 5 to 11.
				for (int i=f.insertPos;i<ba.Length;i++) 
				{
					tmp[i+f.bits.Length] = ba[i];
				}

				ba = tmp;
				filesize = ba.Length;
			}
		}

		private void mnuEditEdit_Click(object sender, System.EventArgs e)
		{
			if (ba == null) 
			{
				MessageBox.Show(this, "No file loaded", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			EditBitsForm f = new EditBitsForm(ba.Length, ba);
			if (f.ShowDialog(this) == DialogResult.OK) 
			{
				// The new length is the old length, plus the new bits, minus the nbBitsRem bits
				// replaced at insertPos. The tail after the replaced span moves to follow the new
				// bits. The trims are capped to the new length, and the redraw applies them.
				BitArray tmp = new BitArray(ba.Length + f.bits.Length - f.nbBitsRem);
				for (int i=0;i<f.insertPos;i++) 
				{
					tmp[i] = ba[i];
				}

				for (int i=0;i<f.bits.Length;i++) 
				{
					if (f.bits[i] == '1') 
						tmp[i+f.insertPos] = true;
					else 
						tmp[i+f.insertPos] = false;
				}

				for (int i=f.insertPos+f.nbBitsRem;i<ba.Length;i++) 
				{
					// For example, with 20 bits, insertPos 4, nbBitsRem 3 and five new bits, the
					// result has 22 bits, and old bit 7 lands at 4 + 5 + 0 = 9.
					tmp[f.insertPos + f.bits.Length + (i-f.insertPos-f.nbBitsRem)] = ba[i];
				}

				ba = tmp;
				filesize = ba.Length;
				// The start trim's maximum cannot go below 0 even when the end trim exceeds the
				// new length.
				numTrimStart.Maximum = Math.Max(0, filesize - (int)numTrimEnd.Value);
				numTrimEnd.Maximum = filesize - (int)numTrimStart.Value;
				btnRedraw.PerformClick();
			}
		}

		private void mnuEditDelete_Click(object sender, System.EventArgs e)
		{
			if (ba == null) 
			{
				MessageBox.Show(this, "No file loaded", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			DeleteBitsForm f = new DeleteBitsForm(ba.Length);
			if (f.ShowDialog(this) == DialogResult.OK) 
			{
				// Removes nbBitsRem bits starting at insertPos and shifts the tail down by that
				// many. The trims are capped to the shorter data, and the redraw applies them.
				BitArray tmp = new BitArray(ba.Length - f.nbBitsRem);
				for (int i=0;i<f.insertPos;i++) 
				{
					tmp[i] = ba[i];
				}

				for (int i=f.insertPos+f.nbBitsRem;i<ba.Length;i++) 
				{
					// For example, removing 5 bits at 4 from 20 bits leaves 15, and old bit 9
					// becomes bit 4.
					tmp[i-f.nbBitsRem] = ba[i];
				}

				ba = tmp;
				filesize = ba.Length;
				numTrimStart.Maximum = Math.Max(0, filesize - (int)numTrimEnd.Value);
				numTrimEnd.Maximum = filesize - (int)numTrimStart.Value;
				btnRedraw.PerformClick();
			}
		}

		/// <summary>
		/// Same search as mnuEditSearch_Click, but the pattern comes from SearchHexForm. Results
		/// are stored, drawn and counted in the same way.
		/// </summary>
		private void mnuEditFindHex_Click(object sender, System.EventArgs e)
		{
			if (ba == null) 
			{
				MessageBox.Show(this, "No file loaded", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			SearchHexForm f = new SearchHexForm(textModeEnabled);
			if (f.ShowDialog(this)==DialogResult.OK) 
			{
				abortSearch = false;
				tbStop.Enabled = true;

				sbStatus.Text = "Searching...";
				ArrayList positions = new ArrayList();
				Application.DoEvents();
				int foundCount = 0;

				BitArray searchBA = new BitArray(f.pattern.Length);
				// The dialog's pattern is read one bit per character, '1' as set and any other
				// character as clear.
				for (int i=0;i<f.pattern.Length;i++) 
				{
					if (f.pattern[i] == '1')
						searchBA.Set(i, true);
					else
						searchBA.Set(i, false);
				}

				bool b = true;
				uint currProgress = 0;
				uint prevProgress = 0;
				for (int i=currTrimStart;i<(ba.Count - searchBA.Count + 1)-currTrimEnd;i++) 
				{
					Application.DoEvents();
					if (abortSearch) 
					{
						abortSearch = false;
						tbStop.Enabled = false;
						sbStatus.Text = "Search aborted";
						return;
					}

					b = true;
					for (int j=0;j<searchBA.Count;j++) 
					{
						if (ba[i+j] != searchBA[j]) 
						{
							b = false;
							break;
						}
					}

					if (b) 
					{
						positions.Add(i-currTrimStart);
						foundCount++;
						i+=searchBA.Count-1;
					}

					currProgress = (uint)(100L*i / (ba.Count-currTrimEnd));
					if (currProgress != prevProgress) 
					{
						prevProgress = currProgress;
						sbStatus.Text = "Searching... (" + currProgress.ToString() + "% done)";
					}
				}

				tbStop.Enabled = false;

				if (f.showPositions) 
				{
					if (Version.version().Equals("demo"))
						if (searchResArray.Count > 0) 
						{
							MessageBox.Show(this, "Since this is the demo version of WinBit the results from the previous query will no longer be visible.\n\nThe licensed version can display multiple search results and can be purchased at:\nwww.vendor.example", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							searchResArray.Clear();
						}

					sbStatus.Text = "Displaying search results";
					Application.DoEvents();

					int[] positionsArray = new int[positions.Count];
					for (int i=0;i<positions.Count;i++) 
					{
						positionsArray[i] = (int)positions[i];
					}

					// The stored pattern is the same bit string, which drawText rewrites with str0
					// and str1 for its text pass.
					searchResArray.Add(new SearchResult(searchBA.Count, f.markColor, positionsArray, f.pattern));
					draw();
					btnRedraw.Focus();
					drawText();
					tbClearSearchRes.Enabled = true;
				}	

				sbStatus.Text = "Idle";
				tbStop.Enabled = false;

				if (f.showNbOccurences) 
				{
					if (foundCount>0) 
						MessageBox.Show(this, foundCount.ToString() + " occurrences found", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Information);
					else
						MessageBox.Show(this, "No occurrences found", "WinBit", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

	}
}
