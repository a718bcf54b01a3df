using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using WinBit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts Form1 as the program does, calls its handlers and answers the dialogs they open:
/// a timer finds the open dialog, fills its controls as a user would and clicks a button.
/// Message boxes are answered with their first button and their texts kept.
/// </summary>
public class Ui : IDisposable
{
	public Form1 form;
	public ArrayList messages = new ArrayList();
	public ArrayList dialogs = new ArrayList();
	private ArrayList answers = new ArrayList();
	private Timer timer = new Timer();

	public Ui(params string[] args)
	{
		timer.Interval = 30;
		timer.Tick += new EventHandler(tick);
		timer.Start();
		form = new Form1(args);
		// Mono's file dialog opens where the last one was left (~/.mono/mwf_config) and hangs
		// listing a folder that holds a FIFO, as /tmp does while dotnet runs.
		((FileDialog)Get("openFileDialog1")).InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;
		((FileDialog)Get("saveFileDialog1")).InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;
		try
		{
			form.Show();
		}
		catch (NullReferenceException) when (form.IsDisposed)
		{
			// Mono fails to finish showing a form that Application.Exit closed in its Load.
		}
		Application.DoEvents();
	}

	public static string Settings
	{
		get { return AppDomain.CurrentDomain.BaseDirectory + "\\Config.xml"; }
	}

	public static string TempFile(params byte[] data)
	{
		string file = Path.GetTempFileName();
		File.WriteAllBytes(file, data);
		return file;
	}

	/// <summary>
	/// The next dialog (its title and labels are kept in dialogs) gets these values (pairs of
	/// a control, by name or "Type:n" for the n-th of that type, and a value), then the button
	/// with this text is clicked.
	/// </summary>
	public void Answer(string button, params object[] pairs)
	{
		object[] a = new object[pairs.Length + 1];
		a[0] = button;
		pairs.CopyTo(a, 1);
		answers.Add(a);
	}

	public void Call(string handler)
	{
		typeof(Form1).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, null });
		Application.DoEvents();
	}

	public object Get(string field)
	{
		return typeof(Form1).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
	}

	public void Set(string field, object value)
	{
		typeof(Form1).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, value);
	}

	public string Bits()
	{
		System.Collections.BitArray ba = (System.Collections.BitArray)Get("ba");
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		for (int i=0;i<ba.Count;i++)
			sb.Append(ba[i] ? '1' : '0');
		return sb.ToString();
	}

	public static Control Find(Control parent, string key)
	{
		string[] typeIndex = key.Split(':');
		int[] count = new int[] { typeIndex.Length > 1 ? int.Parse(typeIndex[1]) : 0 };
		return find(parent, typeIndex[0], typeIndex.Length > 1, count);
	}

	private static Control find(Control parent, string key, bool byType, int[] count)
	{
		foreach (Control c in parent.Controls)
		{
			if (byType ? (c.GetType().Name == key && count[0]-- == 0) : (c.Name == key || (c is Button && c.Text == key)))
				return c;
			Control inner = find(c, key, byType, count);
			if (inner != null)
				return inner;
		}
		return null;
	}

	private void tick(object sender, EventArgs e)
	{
		Form dialog = null;
		foreach (Form f in Application.OpenForms)
		{
			if (f != form && f.Visible && f.Modal)
				dialog = f;
		}
		if (dialog == null)
			return;

		FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
		if (text != null)
		{
			messages.Add(text.GetValue(dialog));
			((Button[])dialog.GetType().GetField("buttons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog))[0].PerformClick();
		}
		else if (answers.Count == 0)
		{
			messages.Add("unexpected dialog: " + dialog.Text);
			dialog.Close();
		}
		else
		{
			string labels = dialog.Text;
			foreach (Control c in dialog.Controls)
			{
				if (c is Label)
					labels += "|" + c.Text;
			}
			dialogs.Add(labels);
			object[] a = (object[])answers[0];
			answers.RemoveAt(0);
			for (int i=1;i<a.Length;i+=2)
			{
				Control c = Find(dialog, (string)a[i]);
				if (a[i+1] is bool)
					c.GetType().GetProperty("Checked").SetValue(c, a[i+1], null);
				else if (a[i+1] is Color)
					c.BackColor = (Color)a[i+1];
				else if (c is NumericUpDown)
					((NumericUpDown)c).Value = Convert.ToDecimal(a[i+1]);
				else if (c is ListBox)
					((ListBox)c).SelectedIndex = (int)a[i+1];
				else
					c.Text = (string)a[i+1];
			}
			// Clicked after this tick: a timer does not tick again while its handler runs.
			Button b = (Button)Find(dialog, (string)a[0]);
			dialog.BeginInvoke(new MethodInvoker(b.PerformClick));
		}
	}

	public void Dispose()
	{
		timer.Stop();
		timer.Dispose();
		form.Dispose();
		Application.DoEvents();
	}
}
