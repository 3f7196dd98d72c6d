/*
 * Starts Form1 from fresh databases and checks what a user sees at startup, in the tray menu,
 * through the hotkey and the help item, and that news CSV settings saved in one form come back in
 * the next. Each test that shows the form runs under a Dialogs instance, so message boxes raised
 * while it loads are closed instead of blocking the test.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Taobao.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartShowsSavedSettingsRegistrationAndVersionCheck()
		{
			Form1 f = App.Fresh();
			using (new Dialogs())
			{
				f.Show();
				// These defaults come from the fresh config.mdb: three header fields, a line
				// template with matching placeholders, and ten items per day.
				Assert.Equal("日期,标题,内容", App.Get<TextBox>(f, "txtTitle").Text);
				Assert.Equal("{日期},{标题},{内容}", App.Get<TextBox>(f, "txtLine").Text);
				Assert.Equal(10m, App.Get<NumericUpDown>(f, "nCntPerDay").Value);
				Assert.Equal(App.Call(f, "MC"), App.Get<TextBox>(f, "txtMachineCode").Text);
				// App.Log pumps the message loop first, so log text appended during startup is
				// visible here.
				Assert.Contains("当前版本已是最新版", App.Log(f));
				Assert.Equal(8, App.Get<TabControl>(f, "tabCtl").TabPages.Count);
				Assert.True(App.Get<NotifyIcon>(f, "notifyIcon1").Visible);
				f.Dispose();
			}
		}

		[Fact]
		public void MenuItemsSwitchTabsHideAndRestore()
		{
			Form1 f = App.Fresh();
			using (new Dialogs())
			{
				f.Show();
				TabControl tabCtl = App.Get<TabControl>(f, "tabCtl");
				// Each menu handler is invoked directly, and the tab selected after each call pins
				// down which page that item opens.
				App.Click(f, "menuItem4_Click_1");
				Assert.Same(App.Get<TabPage>(f, "tabSet"), tabCtl.SelectedTab);
				App.Click(f, "menuItem10_Click");
				Assert.Same(App.Get<TabPage>(f, "tabReg"), tabCtl.SelectedTab);
				App.Click(f, "menuItem2_Click_1");
				Assert.Same(App.Get<TabPage>(f, "tabLog"), tabCtl.SelectedTab);
				App.Click(f, "menuItem1_Click");
				Assert.False(f.Visible);
				// menuItem9 brings the hidden form back and selects tabSet. menuItem11 also brings
				// it back but selects tabReg.
				App.Click(f, "menuItem9_Click");
				Assert.True(f.Visible);
				Assert.Same(App.Get<TabPage>(f, "tabSet"), tabCtl.SelectedTab);
				App.Click(f, "menuItem1_Click");
				App.Click(f, "menuItem11_Click");
				Assert.True(f.Visible);
				Assert.Same(App.Get<TabPage>(f, "tabReg"), tabCtl.SelectedTab);
				f.Dispose();
			}
		}

		[Fact]
		public void HelpOpensTheContactPage()
		{
			Form1 f = App.Fresh();
			string dir = App.TempDir();
			string page = Path.Combine(dir, "help.sh");
			// The contact target is replaced by a shell script that creates a marker file, so the
			// test can tell the page was opened without starting a browser. App.Until polls for up
			// to 20 seconds while the separate process runs.
			File.WriteAllText(page, "#!/bin/sh\ntouch \"" + dir + "/opened\"\n");
			System.Diagnostics.Process.Start("chmod", "+x " + page).WaitForExit();
			App.Set(f, "sContact", page);
			App.Click(f, "menuItem12_Click");
			App.Until(() => File.Exists(Path.Combine(dir, "opened")));
			Assert.True(File.Exists(Path.Combine(dir, "opened")));
		}

		[Fact]
		public void HotkeyTogglesTheWindowAndClosingExits()
		{
			Form1 f = App.Fresh();
			using (new Dialogs())
			{
				f.Show();
				// 0x0312 is WM_HOTKEY, sent here with id 100. The first delivery hides the window
				// and the second shows it again.
				Message hotkey = Message.Create(f.Handle, 0x0312, (IntPtr)100, IntPtr.Zero);
				App.Call(f, "WndProc", hotkey);
				Assert.False(f.Visible);
				App.Call(f, "WndProc", hotkey);
				Assert.True(f.Visible);
				f.Close();
				// DoEvents lets the close finish, so disposal and the hidden tray icon can be
				// checked.
				Application.DoEvents();
				Assert.True(f.IsDisposed);
				Assert.False(App.Get<NotifyIcon>(f, "notifyIcon1").Visible);
			}
		}

		[Fact]
		public void NewsCsvSettingsComeBackAtTheNextStart()
		{
			Form1 f = App.Fresh();
			using (new Dialogs())
			{
				f.Show();
				// The header is typed with a full-width comma. The next form reads it back as
				// '标题,内容', which shows that saving converts it to an ASCII comma.
				App.Get<TextBox>(f, "txtTitle").Text = "标题，内容";
				App.Click(f, "button1_Click_1");
				App.Get<TextBox>(f, "txtLine").Text = "{标题},{内容}";
				App.Click(f, "button2_Click");
				App.Get<CheckBox>(f, "ckAllDir").Checked = true;
				App.Click(f, "ckAllDir_Click");
				App.Get<CheckBox>(f, "ckFanXiang").Checked = true;
				App.Click(f, "ckFanXiang_Click");
				// The count is set with no click or save handler, yet the next form still reads it
				// back as 3.
				App.Get<NumericUpDown>(f, "nCntPerDay").Value = 3;
				f.Dispose();

				// The second Form1 is built without App.Fresh, so it reads the files the first
				// form just wrote.
				Form1 next = new Form1();
				next.Show();
				Assert.Equal("标题,内容", App.Get<TextBox>(next, "txtTitle").Text);
				Assert.Equal("{标题},{内容}", App.Get<TextBox>(next, "txtLine").Text);
				Assert.True(App.Get<CheckBox>(next, "ckAllDir").Checked);
				Assert.True(App.Get<CheckBox>(next, "ckFanXiang").Checked);
				Assert.Equal(3m, App.Get<NumericUpDown>(next, "nCntPerDay").Value);
				next.Dispose();
			}
		}
	}
}
