/*
 * Exercises Form1's network-facing code, the Project dialog and the DataBase helper: a POST to the
 * translator URL, adding and editing crawl projects, the goods search across project shops with
 * its three stop controls, and DataBase's plain, batched, parameterized and reader calls. Results
 * are read back through App.Scalar and from the form log.
 */
extern alias sysdata;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Taobao;
using Xunit;

namespace Taobao.Tests
{
	public class WebTests
	{
		[Fact]
		public void PostSendsTheTextAndReadsTheTranslatorsAnswer()
		{
			Form1 f = App.Fresh();
			// The body carries a raw CRLF and a %20. The answer is expected to echo the text as a
			// JSON string, with %20 decoded to a space and the line break escaped.
			string answer = (string)App.Call(f, "Post", "http://translate.google.cn/translate_a/t?client=t", "q=你好%20world\r\nsecond");
			Assert.StartsWith("[[\"你好 world\\r\\nsecond\",", answer);
		}

		/// <summary>
		/// Opens a Project dialog for pid (0 means a new project), fills only the fields given, and
		/// presses OK. The caller disposes the dialog.
		/// </summary>
		static Project Dialog(int pid, string name, string url)
		{
			Project p = new Project(pid);
			p.Show();
			if (name != null)
				App.Get<TextBox>(p, "txtProjName").Text = name;
			if (url != null)
				App.Get<TextBox>(p, "txtUrl").Text = url;
			App.Click(p, "button1_Click");
			return p;
		}

		[Fact]
		public void ProjectDialogAddsAndEditsAProjectAndRefusesBadInput()
		{
			Form1 f = App.Fresh();
			using (Dialogs d = new Dialogs())
			{
				Dialog(0, "", null).Dispose();
				Dialog(0, "店铺", "shop1.taobao.com").Dispose();
				Project add = Dialog(0, "店铺", "http://shop1.taobao.com/");
				Assert.Equal(DialogResult.OK, add.DialogResult);
				// max(pid) comes back as a long because SQLite integers are 64-bit.
				long pid = (long)App.Scalar("select max(pid) from proj");

				// Opening by pid loads the stored row. Pressing OK with nothing changed still
				// reports a modification of [店铺].
				Project edit = Dialog((int)pid, null, null);
				Assert.Equal("修改采集项目", edit.Text);
				Assert.Equal("http://shop1.taobao.com/", App.Get<TextBox>(edit, "txtUrl").Text);
				App.Get<TextBox>(edit, "txtProjName").Text = "新店铺";
				App.Click(edit, "button1_Click");
				Project cancel = new Project(0);
				cancel.Show();
				App.Get<Button>(cancel, "button2").PerformClick();
				Assert.Equal(DialogResult.Cancel, cancel.DialogResult);
				Assert.Equal(new[] { "采集项目名称不能为空", "采集项目URL网址必须以http://开头", "采集项目[店铺]添加成功", "采集项目[店铺]修改成功", "采集项目[新店铺]修改成功" }, d.Seen);
			}
			// Three saves leave a single row, holding the last name.
			Assert.Equal("新店铺", App.Scalar("select pname from proj"));
			Assert.Equal(1L, App.Scalar("select count(*) from proj"));
		}

		[Fact]
		public void GoodsSearchFillsTheGoodsOfEveryProjectShop()
		{
			Form1 f = App.Fresh();
			new DataBase().ExecuteNonQuery("insert into proj(pname,url) values('店铺','http://shop1.taobao.com/')");
			new DataBase().ExecuteNonQuery("insert into proj(pname,url) values('首页','http://www.taobao.com/')");
			f.Show();
			App.Click(f, "btnStart_Click");
			Assert.Contains("商品搜索已结束", App.Log(f));
			Assert.Contains("读取淘宝店铺[http://www.taobao.com/]店主出错", App.Log(f));
			Assert.Equal(7L, App.Scalar("select count(*) from goods"));
			Assert.Equal("牛仔裤 & 腰带", App.Scalar("select gname from goods where gid='1002'"));
			Assert.Equal("199.00元", App.Scalar("select price from goods where gid='1007'"));
			Assert.Equal("shop1", File.ReadAllText(Path.Combine(Application.StartupPath, "owner.ini")).Trim());
			Assert.Contains("淘宝店铺[http://shop1.taobao.com]共有[3]页", App.Log(f));
			f.Dispose();
		}

		[Theory]
		[InlineData("btnStop")]
		[InlineData("miStop")]
		[InlineData("menuItem8")]
		public void StopClickedMidwayEndsTheSearchAndAStartDuringItIsIgnored(string stop)
		{
			Form1 f = App.Fresh();
			foreach (string shop in new[] { "a", "b", "c" })
				new DataBase().ExecuteNonQuery("insert into proj(pname,url) values('店铺','http://shop" + shop + ".taobao.com/')");
			f.Show();
			Button start = App.Get<Button>(f, "btnStart");
			TextBox txtLog = App.Get<TextBox>(f, "txtLog");
			bool stopped = false, starting = false;
			// Every log change clicks Start again, and those clicks must be ignored while a search
			// runs. The starting flag keeps the handler from re-entering through its own click.
			// Once page 1 of the first shop is logged, the chosen stop control is clicked once.
			txtLog.TextChanged += (s, e) =>
			{
				if (stopped || starting)
					return;
				starting = true;
				start.PerformClick();
				starting = false;
				if (txtLog.Text.Contains("的第[1]页找到"))
				{
					stopped = true;
					// PerformClick is called through reflection so the same code works for the
					// button and the menu items.
					App.Call(App.Get<object>(f, stop), "PerformClick");
				}
			};
			start.PerformClick();
			string log = App.Log(f);
			// Only one start line appears and shopc is never reached, so the repeated starts were
			// ignored and the stop ended the loop.
			Assert.Single(log.Split('\n'), l => l.Contains("开始搜索淘宝店铺"));
			Assert.Contains("商品搜索已结束", log);
			Assert.DoesNotContain("[http://shopc.taobao.com]", log);
			f.Dispose();
		}

		[Fact]
		public void DataBaseCallsReadWriteAndRollBackABatch()
		{
			App.Fresh();
			DataBase db = new DataBase();
			// A batch that succeeds returns 0. In the next batch the second insert duplicates g1,
			// so the call throws and rolls back, g3 is never added, and two rows remain.
			Assert.Equal(0, db.ExecuteOleDbs(new[] { "insert into goods values('g1','a','1元')", "insert into goods values('g2','b','2元')" }));
			Assert.Throws<Exception>(() => db.ExecuteOleDbs(new[] { "insert into goods values('g3','c','3元')", "insert into goods values('g1','dup','1元')" }));
			Assert.Equal(2, db.Execute4DataSet("select * from goods").Tables[0].Rows.Count);

			// The '?' markers bind by position, so the names given to AddWithValue play no part.
			var cmd = new System.Data.OleDb.OleDbCommand("update goods set price=? where gid=?");
			cmd.Parameters.AddWithValue("price", "9元");
			cmd.Parameters.AddWithValue("gid", "g2");
			Assert.Equal(1, db.ExecuteCmdNonQuery(cmd));
			Assert.Equal("9元", db.ExecuteCmdScalar(new System.Data.OleDb.OleDbCommand("select price from goods where gid='g2'")));
			// The failing insert rolls back the delete made in the same batch, so both rows are
			// still there.
			Assert.Throws<Exception>(() => db.ExecuteCmds(new[] { new System.Data.OleDb.OleDbCommand("delete from goods"), new System.Data.OleDb.OleDbCommand("insert into nothing values(1)") }));
			Assert.Equal(2, db.ExecuteCmd4DataSet(new System.Data.OleDb.OleDbCommand("select gid from goods"), "goods").Tables[0].Rows.Count);
			Assert.Equal(0, db.ExecuteNonQuery("delete from goods"));
			Assert.Equal(0, db.ExecuteCmd4DataSet(new System.Data.OleDb.OleDbCommand("select gid from goods")).Tables[0].Rows.Count);
			// ExecuteCmd4Reader is used between an explicit Open and Close, and the reader is
			// closed before the connection.
			db.Open();
			var reader = db.ExecuteCmd4Reader(new System.Data.OleDb.OleDbCommand("select [value] from var where [name]='news_line'"));
			Assert.True(reader.Read());
			Assert.Equal("{日期},{标题},{内容}", reader.GetString(0));
			reader.Close();
			db.Close();
		}
	}
}
