/*
 * Checks Form1's registration and version-update paths by reaching its private members through
 * App's reflection helpers, each test starting from fresh copies of config.mdb and ver.mdb made by
 * App.Fresh. A Dialogs instance closes every message box and keeps its text, so a test can assert
 * which messages appeared and in what order.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Taobao.Tests
{
	public class RegTests
	{
		[Fact]
		public void RegisterRefusesAnEmptyCodeThenSavesAndChecksACode()
		{
			Form1 f = App.Fresh();
			using (Dialogs d = new Dialogs())
			{
				f.Show();
				TextBox txtRegCode = App.Get<TextBox>(f, "txtRegCode");
				// An empty code must be refused with a single message box before anything is
				// written.
				txtRegCode.Text = "";
				App.Click(f, "btnReg_Click");
				Assert.Equal(new[] { "请输入注册码" }, d.Seen);

				txtRegCode.Text = "ABCDEFGHIJKLMNOPQRSTU";
				App.Click(f, "btnReg_Click");
				// The saved code is read back from the var table, in the row whose name is
				// reg_code.
				Assert.Equal("ABCDEFGHIJKLMNOPQRSTU", App.Scalar("select [value] from var where [name]='reg_code'"));
				Assert.Contains("注册码更新成功,正在进行注册验证", App.Log(f));
				// A made-up code leaves the form unregistered: bCheckRegInfo stays false, the
				// local check fails and the label reads 未注册, while dns is expected to hold
				// srv1.example afterwards.
				Assert.False(App.Get<bool>(f, "bCheckRegInfo"));
				Assert.False((bool)App.Call(f, "CheckRegInfoLocal"));
				Assert.Equal("注册状态：未注册", App.Get<Label>(f, "lbRegState").Text);
				Assert.Equal("srv1.example", App.Get<string>(f, "dns"));
				f.Dispose();
			}
		}

		[Fact]
		public void MachineCodeIsTheCpuIdThenTheDiskSerial()
		{
			Form1 f = App.Fresh();
			string cpu = (string)App.Call(f, "GetCpuID");
			string disk = (string)App.Call(f, "GetDiskVolumeSerialNumber");
			Assert.NotEqual("", cpu);
			Assert.NotEqual("", disk);
			Assert.Equal(cpu + disk, App.Call(f, "MC"));
		}

		[Fact]
		public void EveryGatedButtonAnswersNotRegistered()
		{
			Form1 f = App.Fresh();
			using (Dialogs d = new Dialogs())
			{
				f.Show();
				App.Get<TextBox>(f, "txtSrcDir").Text = "/tmp";
				string[] gated = { "button3_Click", "btnKeyHtm_Click", "btnKeyTxt_Click", "button7_Click", "button8_Click", "button10_Click", "button11_Click", "button14_Click", "button15_Click", "button16_Click" };
				foreach (string handler in gated)
				{
					// Each handler starts from tab 0, so the assertion shows that this click, not
					// an earlier one, moved to tabReg.
					App.Get<TabControl>(f, "tabCtl").SelectedIndex = 0;
					App.Click(f, handler);
					Assert.Same(App.Get<TabPage>(f, "tabReg"), App.Get<TabControl>(f, "tabCtl").SelectedTab);
				}
				// Each of the ten handlers shows exactly one message, and every one is the same
				// not-registered text.
				Assert.Equal(gated.Length, d.Seen.Count);
				Assert.All(d.Seen, m => Assert.Equal("软件尚未注册，请输入注册码进行注册", m));
				f.Dispose();
			}
		}

		[Fact]
		public void AnOlderVersionIsToldOfTheNewOneAndRecordsIt()
		{
			Form1 f = App.Fresh();
			// Lowering the stored version to 30 makes 3.1 the newer version. The call is expected
			// to end in an exception after the message, so the test checks only what it leaves
			// behind: the message, curver and new_ver.
			new DataBase("ver.mdb").ExecuteNonQuery("update ver set [version]=30");
			using (Dialogs d = new Dialogs())
			{
				Assert.ThrowsAny<Exception>(() => App.Call(f, "CheckUpdate"));
				Assert.Contains("检测到有新版本[3.1]", d.Seen[0]);
				Assert.Equal("V3.0", App.Get<string>(f, "curver"));
				DataBase ver = new DataBase("ver.mdb");
				Assert.Equal("3.1", ver.Execute4DataSet("select new_ver from ver").Tables[0].Rows[0][0]);
			}
		}
	}
}
