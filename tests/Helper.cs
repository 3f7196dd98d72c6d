using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Taobao.Tests
{
	/// <summary>
	/// Starts the program's parts as the program joins them, with fresh data beside the exe
	/// (Application.StartupPath), and answers the dialogs that they open.
	/// </summary>
	static class App
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		public static Form1 Fresh()
		{
			foreach (string db in new[] { "config.mdb", "ver.mdb" })
				File.Copy(Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), db), Path.Combine(Application.StartupPath, db), true);
			return new Form1();
		}

		public static object Call(object o, string name, params object[] args)
		{
			try
			{
				return o.GetType().GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		public static void Click(object o, string handler)
		{
			Call(o, handler, o, EventArgs.Empty);
		}

		public static T Get<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, All).GetValue(o);
		}

		public static void Set(object o, string name, object value)
		{
			o.GetType().GetField(name, All).SetValue(o, value);
		}

		public static string Log(Form1 f)
		{
			Application.DoEvents();
			return Get<TextBox>(f, "txtLog").Text;
		}

		public static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "taobao-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		public static object Scalar(string sql)
		{
			return new DataBase().ExecuteCmdScalar(new System.Data.OleDb.OleDbCommand(sql));
		}

		public static void Until(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}
	}

	/// <summary>
	/// Answers each message box (its text is kept in Seen) and file or folder dialog that opens
	/// while it lives: a save or open dialog gets File, a folder dialog is confirmed as it is.
	/// </summary>
	class Dialogs : IDisposable
	{
		public readonly List<string> Seen = new List<string>();
		public string File;
		readonly Timer timer = new Timer { Interval = 100 };

		public Dialogs(string file = null)
		{
			File = file;
			timer.Tick += Answer;
			timer.Start();
		}

		void Answer(object sender, EventArgs e)
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
			{
				FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
				if (text != null)
				{
					Seen.Add((string)text.GetValue(f));
					f.Close();
				}
				else if (f.GetType().Name == "DialogForm")
				{
					ComboBox name = f.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle != ComboBoxStyle.DropDownList);
					if (name != null)
						name.Text = File;
					f.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open" || b.Text == "OK").PerformClick();
				}
			}
		}

		public void Dispose()
		{
			timer.Stop();
			timer.Dispose();
		}
	}
}
